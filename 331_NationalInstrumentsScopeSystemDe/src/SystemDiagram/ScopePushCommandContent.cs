/*
 * Adds a soft front panel launch command to the command content shown for scope hardware in the
 * system diagram. The command is attached when any selected item is a PXI, USB or desktop scope
 * kind. It is enabled only when the first selected discovery content carries a hardware alias and
 * the executable exists on disk. The executable path is resolved once from the 32-bit registry
 * view and cached. Executing the command starts that executable maximized with a /device: argument
 * built from the alias and ignores Win32 start failures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Scope.SystemDesign.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using SystemModel = NationalInstruments.Scope.SystemDesign.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Push command content for Scope systems.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    internal class ScopePushCommandContent : PushCommandContent
    {
        // We use Lazy to avoid doing string computations that are probably never be required in a remote (server) environment.
        private static readonly Lazy<string> _softFrontPanelExecutablePath = new Lazy<string>(GetLaunchSoftFrontPanelExecutablePath);

        /// <summary>
        /// Closed command binding factory for launching the corresponding softfrontpanel for HW equipped with this element
        /// </summary>
        internal static readonly ShellSelectionRelayCommand LaunchSoftFrontPanelCommand = new ShellSelectionRelayCommand(OnLaunchSoftFrontPanel, CanLaunchSoftFrontPanel)
        {
            UniqueId = "Scope:LaunchLaunchSoftFrontPanelCommand",
            LargeImageSource = ResourceHelpers.LoadImage(new Uri("pack://application:,,,/NationalInstruments.Scope.SystemDesign.Plugin;component/Resources/ScopeSFP_32x32.png")),
            LabelTitle = LocalizedStrings.SoftFrontPanel,
            UIType = "button",
            MultipleSelectionBehavior = MultipleSelectionSupport.AllEqual
        };

        /// <inheritdoc/>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);
            // Element and selection presentation both go through the same hardware check, so the
            // command appears under the same conditions in either path.
            CreateCommandContent(context);
        }

        /// <inheritdoc/>
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            CreateCommandContent(context);
        }

        private void CreateCommandContent(ICommandPresentationContext context)
        {
            // A single matching item in a mixed selection is enough to add the command; whether it
            // is enabled is decided separately by CanLaunchSoftFrontPanel.
            if (context.Selection.GetSelectedSystemModelContents().Any(IsRelevantHardwareKind))
            {
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, LaunchSoftFrontPanelCommand);
            }
        }

        private bool IsRelevantHardwareKind(ISystemModelContent content)
        {
            // Only these three scope kinds qualify; other system model contents never get the
            // command.
            return content.IsKind<SystemModel.ScopePxiModuleKind>() ||
                content.IsKind<SystemModel.ScopeUsbDeviceKind>() ||
                content.IsKind<SystemModel.ScopeDesktopModuleKind>();
        }

        private static string GetLaunchSoftFrontPanelExecutablePath()
        {
            // On 64-bit Windows, Registry32 reads the 32-bit view of the machine hive. A missing
            // key or value yields an empty or null path instead of an exception.
            return ResolveExecutable(RegistryHive.LocalMachine, RegistryView.Registry32, "SOFTWARE\\National Instruments\\NI-SCOPE\\SFP", "Path", "NI-SCOPE Soft Front Panel.exe");
        }

        private static void OnLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first discovery content is used, even when several items are selected.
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

        private static bool CanLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ISystemModelContent content = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            // The file check runs on every can-execute query, so an executable installed later at
            // the cached path enables the command without a restart.
            if (content == null || !LongPathFile.Exists(_softFrontPanelExecutablePath.Value))
            {
                return false;
            }

            // The built arguments are discarded here; only the success flag decides whether the
            // command is enabled.
            return TryGetLaunchSoftFrontPanelArguments(content, out string arguments);
        }

        private static bool TryGetLaunchSoftFrontPanelArguments(ISystemModelContent content, out string arguments)
        {
            // Callers get an empty string, not null, when no alias is found.
            arguments = string.Empty;
            bool result = TryGetHardwareAliasSymbol(content, out object value);
            if (result)
            {
                // For an alias of Scope1, the argument becomes /device:Scope1.
                arguments = $"/device:{value}";
            }

            return result;
        }

        private static string ResolveExecutable(RegistryHive hive, RegistryView view, string key, string value, string executable)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            using (RegistryKey registryKey = baseKey.OpenSubKey(key))
            {
                // OpenSubKey returns null for a missing key, and GetValue returns null for a
                // missing value, so path can be empty or null.
                string path = registryKey != null ? (string)registryKey.GetValue(value) : string.Empty;
                // An empty path is returned unchanged rather than combined, so the result never
                // degrades to a bare file name.
                if (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(executable))
                {
                    return path;
                }

                // For example, a registry path of C:\SFP produces C:\SFP\NI-SCOPE Soft Front
                // Panel.exe.
                return LongPath.Combine(path, executable);
            }
        }

        private static void LaunchProcess(ProcessStartInfo processStartInfo)
        {
            try
            {
                // Only Win32Exception is caught, and the failure is silent with no message to the
                // user.
                Process.Start(processStartInfo);
            }
            catch (Win32Exception)
            {
                // If the application does not exist, our executable path was calculated incorrectly, do nothing in this case.
            }
        }

        private static bool TryGetHardwareAliasSymbol(ISystemModelContent content, out object value)
        {
            // The alias is read as a string and returned as an object for use in the argument
            // interpolation.
            if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out string alias))
            {
                value = alias;
                return true;
            }

            value = null;
            return false;
        }
    }
}
