/*
 * Supplies the studio window's command content for the Soft Front Panel launcher on system diagram
 * selections. The shared static command is added only when the selected system model contents are
 * all of one of three module kinds. When the command is queried, CanLaunchLaunchSoftFrontPanel
 * enables it only if the executable path read from the registry exists and the first selected
 * content has a hardware alias. When the command runs, LaunchLaunchSoftFrontPanel builds a
 * "/device:" argument from that alias and starts the executable, silently ignoring a
 * Win32Exception from the start.
 */
namespace NationalInstruments.Fgen.SystemDesign.plugin.SystemDiagram
{
    using Controls.Shell;
    using Core;
    using Core.IO;
    using Microsoft.Win32;
    using MetaDiagram.Design;
    using NationalInstruments.Fgen.SystemDesign.plugin.SystemModel;
    using Shell;
    using SoftFrontPanel.Design;
    using SourceModel;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemManagement;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;

    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    internal class FgenPushCommandContent : PushCommandContent
    {
        /// <summary>
        /// One command instance, held in a static field, serves every selection. It executes
        /// LaunchLaunchSoftFrontPanel, is gated by CanLaunchLaunchSoftFrontPanel, and does not
        /// support multiple selection.
        /// </summary>
        internal static readonly ShellSelectionRelayCommand LaunchLaunchSoftFrontPanelCommand = new ShellSelectionRelayCommand(LaunchLaunchSoftFrontPanel, CanLaunchLaunchSoftFrontPanel) { UniqueId = "Fgen:LaunchLaunchSoftFrontPanelCommand", LargeImageSource = ResourceHelpers.LoadBitmapImage(new Uri("pack://application:,,,/NationalInstruments.Fgen.SystemDesign.plugin;component/FgenSFP_32x32.png")), LabelTitle = LocalizedStrings.Launch_Soft_Front_Panel, UIType = "button", SupportsMultipleSelection = false };

        private const double ConfigurationCommandWeight = 0.06;

        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);
            this.CreateCommandContent(context, false);
        }

        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            base.CreateCommandContentForSelection(context);
            this.CreateCommandContent(context, false);
        }

        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            base.CreateContextMenuContent(context, sourceVisual);
            // The `as` cast gives null for any other context type, so the command is added to the
            // context menu only when the source view model is a system document content.
            var args = context as CreateContextMenuRoutedEventArgs;
            if (args != null && args.ViewModelSource is ISystemDocumentContentViewModel)
            {
                this.CreateCommandContent(context, true);
            }
        }

        private void CreateCommandContent(ICommandPresentationContext context, bool forContextMenu)
        {
            IEnumerable<ISystemModelContent> lockedContents = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(context.Selection);
            // With an empty selection there is nothing to inspect, so no content is added.
            if (!lockedContents.Any())
            {
                return;
            }
            // Each check needs every selected content to be the same kind. A selection mixing,
            // say, a PXI module with a desktop module passes none of the three checks, so the
            // command is not offered.
            if (lockedContents.All(sc => sc.IsKind<FgenPxiModuleKind>()))
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
            if (lockedContents.All(sc => sc.IsKind<FgenDeviceModuleKind>()))
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
            if (lockedContents.All(sc => sc.IsKind<FgenDesktopModuleKind>()))
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
        }

        private static string GetLaunchSoftFrontPanelExecutablePath()
        {
            // The location is the "Path" value in the 32-bit registry view under the local machine
            // hive, joined with the executable's file name.
            return ResolveExecutable(RegistryHive.LocalMachine, RegistryView.Registry32, @"SOFTWARE\National Instruments\NI-FGEN\SFP", "Path", "NI-FGEN Soft Front Panel.exe");
        }

        private static void LaunchLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            string arguments;

            // Only the first selected discovery content is used. If there is none, or it has no
            // hardware alias, the method does nothing.
            ISystemModelContent selectedContent = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection).FirstOrDefault();
            if (selectedContent != null && TryGetLaunchSoftFrontPanelArguments(selectedContent, out arguments))
            {
                LaunchProcess(new ProcessStartInfo
                {
                    FileName = GetLaunchSoftFrontPanelExecutablePath(),
                    WindowStyle = ProcessWindowStyle.Maximized,
                    UseShellExecute = false,
                    Arguments = arguments
                });
            }
        }

        /// <summary>
        /// The command is enabled only when three things hold: a content is selected, the resolved
        /// executable file exists, and that content has a hardware alias. All three are checked
        /// again each time this runs.
        /// </summary>
        private static bool CanLaunchLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            bool success = false;
            string arguments;

            ISystemModelContent selectedContent = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection).FirstOrDefault();
            if (selectedContent != null && LongPathFile.Exists(GetLaunchSoftFrontPanelExecutablePath()))
            {
                success = TryGetLaunchSoftFrontPanelArguments(selectedContent, out arguments);
            }

            return success;
        }

        /// <summary>
        /// For an alias "Dev1", this gives the arguments "/device:Dev1". InvariantCulture keeps the
        /// formatting independent of the user's locale. On failure, arguments is left empty.
        /// </summary>
        private static bool TryGetLaunchSoftFrontPanelArguments(ISystemModelContent content, out string arguments)
        {
            arguments = string.Empty;
            bool success = true;
            object hardwareAlias = null;
            success = success && TryGetHardwareAliasSymbol(content, out hardwareAlias);
            if (success)
            { arguments = string.Format(CultureInfo.InvariantCulture, "/device:{0}", hardwareAlias); }
            return success;
        }

        private static string ResolveExecutable(RegistryHive hive, RegistryView view, string key, string value, string executable)
        {
            // Both registry keys are disposed when the using blocks end. OpenSubKey returns null
            // for a missing key, and that case yields an empty path.
            using (RegistryKey rootKey = RegistryKey.OpenBaseKey(hive, view))
            using (RegistryKey productKey = rootKey.OpenSubKey(key))
            {
                string path = (productKey != null) ? (string)productKey.GetValue(value) : string.Empty;
                // When the registry value is missing or empty, it is returned unchanged instead of
                // being combined, so the caller gets null or empty rather than a bare file name.
                return (string.IsNullOrEmpty(path) || string.IsNullOrEmpty(executable)) ? path : LongPath.Combine(path, executable);
            }
        }

        private static void LaunchProcess(ProcessStartInfo processStartInfo)
        {
            try
            {
                // Only a Win32Exception is caught, so a failure to start the process ends quietly.
                // Other exception types still propagate to the caller.
                Process.Start(processStartInfo);
            }
            catch (Win32Exception)
            {
            }
        }

                /// <summary>
                /// Reads the alias stored under DiscoverySymbols.HardwareAlias as a string and
                /// hands it back as an object for formatting. On a miss it sets the value to null
                /// and returns false.
                /// </summary>
                private static bool TryGetHardwareAliasSymbol(ISystemModelContent content, out object value)
                {
                    string hardwareAlias;
                    if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out hardwareAlias))
                    {
                        value = hardwareAlias;
                        return true;
                    }
                    else
                    {
                        value = null;
                        return false;
                    }
                }
    }
}
