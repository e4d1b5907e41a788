/*
 * Adds a "Launch Soft Front Panel" button to the command content shown for an element or a
 * selection, but only when a selected system model item is an FGEN PXI or desktop module kind. The
 * executable path comes from a 32-bit local machine registry value, read lazily, joined with the
 * executable file name. The command is enabled only when a discovered item is selected, the
 * executable file exists and the item has a string hardware alias. Running it starts the panel
 * maximized with a "/device:" argument built from that alias.
 */
using Microsoft.Win32;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Fgen.SystemDesign.SystemModel;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Media;

namespace NationalInstruments.Fgen.SystemDesign.SystemDiagram
{
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    internal class FgenPushCommandContent : PushCommandContent
    {
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);
            // The element and selection paths both add their base content first and then share the
            // same FGEN check.
            CreateCommandContent(context);
        }

        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            CreateCommandContent(context);
        }

        /// <summary>
        /// Lazy caches the first result, so the registry is read at most once per process, on the
        /// first access to Value from either the enable check or the launch.
        /// </summary>
        private static readonly Lazy<string> _softFrontPanelExecutablePath = new Lazy<string>(GetLaunchSoftFrontPanelExecutablePath);

        /// <summary>
        /// One static command instance is shared by all command content, and
        /// CanLaunchSoftFrontPanel decides whether it is enabled.
        /// </summary>
        internal static readonly ShellSelectionRelayCommand LaunchSoftFrontPanelCommand =
            new ShellSelectionRelayCommand(OnLaunchSoftFrontPanel, CanLaunchSoftFrontPanel)
            {
                UniqueId = "Fgen:LaunchLaunchSoftFrontPanelCommand",
                LargeImageSource = (ImageSource)ResourceHelpers.LoadImage(new Uri("pack://application:,,,/NationalInstruments.Fgen.SystemDesign.Plugin;component/Resources/FgenSFP_32x32.png")),
                LabelTitle = Resources.LocalizedStrings.Launch_Soft_Front_Panel,
                UIType = "button",
                MultipleSelectionBehavior = MultipleSelectionSupport.SingleSelectionOnly,
            };

        private void CreateCommandContent(ICommandPresentationContext context)
        {
            // One matching item anywhere in the selection is enough; otherwise only the base
            // content is shown.
            if (context.Selection.GetSelectedSystemModelContents().Any(IsRelevantHardwareKind))
            {
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, LaunchSoftFrontPanelCommand);
            }
        }

        private static bool IsRelevantHardwareKind(ISystemModelContent content)
        {
            return content.IsKind<FgenPxiModuleKind>() || content.IsKind<FgenDesktopModuleKind>();
        }

        private static string GetLaunchSoftFrontPanelExecutablePath()
        {
            return ResolveExecutable(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\National Instruments\NI-FGEN\SFP", @"Path", "NI-FGEN Soft Front Panel.exe");
        }

        private static void OnLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // Only the first discovered content is used; an empty selection yields null and
            // nothing is launched.
            ISystemModelContent content = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            if (content != null && TryGetLaunchSoftFrontPanelArguments(content, out string arguments))
            {
                LaunchProcess(new ProcessStartInfo
                {
                    FileName = _softFrontPanelExecutablePath.Value,
                    WindowStyle = ProcessWindowStyle.Maximized,
                    UseShellExecute = false,
                    Arguments = arguments
                });
            }
        }

        private static bool CanLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            ISystemModelContent content = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            // The null check runs first, then the file check, which forces the lazy path lookup,
            // then the alias lookup whose argument text is discarded.
            return content != null && LongPathFile.Exists(_softFrontPanelExecutablePath.Value) && TryGetLaunchSoftFrontPanelArguments(content, out string _);
        }

        private static bool TryGetLaunchSoftFrontPanelArguments(ISystemModelContent content, out string arguments)
        {
            // A hardware alias such as "Dev1" gives the argument "/device:Dev1"; without an alias
            // the argument stays empty and false is returned.
            arguments = string.Empty;
            var specifierFound = TryGetHardwareAliasSymbol(content, out object specifier);
            if (specifierFound)
            {
                arguments = $"/device:{specifier}";
            }
            return specifierFound;
        }

        private static string ResolveExecutable(RegistryHive hive, RegistryView view, string key, string value, string executable)
        {
            string execFolder;
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            using (var registryKey = baseKey.OpenSubKey(key))
            {
                // A missing key gives an empty folder, and a missing value gives null; the check
                // below treats both the same way.
                execFolder = registryKey == null ? string.Empty : (string)registryKey.GetValue(value);
            }

            // For example, a folder "C:\FGEN" gives "C:\FGEN\NI-FGEN Soft Front Panel.exe", while
            // an empty executable name returns the folder unchanged.
            return !string.IsNullOrEmpty(execFolder) && !string.IsNullOrEmpty(executable)
                ? LongPath.Combine(execFolder, executable)
                : execFolder;
        }

        private static void LaunchProcess(ProcessStartInfo processStartInfo)
        {
            try
            {
                // A Win32Exception, such as one for a missing file, is caught and ignored, so a
                // failed launch shows no error; other exception types still propagate.
                Process.Start(processStartInfo);
            }
            catch (Win32Exception)
            {
            }
        }

        private static bool TryGetHardwareAliasSymbol(ISystemModelContent content, out object value)
        {
            // Only a HardwareAlias value read as a string counts; otherwise value is set to null
            // and false is returned.
            if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias))
            {
                value = hardwareAlias;
                return true;
            }

            value = null;
            return false;
        }
    }
}
