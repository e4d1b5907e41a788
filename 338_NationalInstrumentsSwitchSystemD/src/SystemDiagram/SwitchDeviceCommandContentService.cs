/*
 * Supplies switch-device commands to the configuration pane on top of the base service's content.
 * A Soft Front Panel launcher is added only for devices on the local system. The IVI configuration
 * and device routes buttons are then added together inside one configuration pane content scope.
 * The Soft Front Panel command is built like the other utility launchers and passes "/device:"
 * plus the hardware alias.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using RegistryView = Microsoft.Win32.RegistryView;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    internal sealed class SwitchDeviceCommandContentService : CommandContentService
    {
        internal const string SoftFrontPanelKey = @"SOFTWARE\National Instruments\GaldaLor\SFP";
        internal const string SoftFrontPanelExecutable = @"GALDALOR_Soft_Front_Panel.exe";

        private const string DomainId = "Switch";

        internal static readonly string DeviceRoutesUniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "DeviceRoutesCommand");

        /// <summary>
        /// Built once at type initialization and located through a 32-bit registry key and
        /// executable name. Its arguments are computed per device by GetSoftFrontPanelArguments.
        /// </summary>
        internal static readonly ICommandEx SoftFrontPanel = new UtilityLauncherCommandBuilder()
            .WithUniqueId(DomainId, "LaunchLaunchSoftFrontPanelCommand")
            .WithNotInstalledHelpId(DomainId, "GaldaLorSoftFrontPanelNotInstalled")
            .WithLabelTitle(LocalizedStrings.SoftFrontPanel)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithRegistryPath(SoftFrontPanelKey)
            .WithRegistryView(RegistryView.Registry32)
            .WithWindowsExecutableName(SoftFrontPanelExecutable)
            .WithArgumentSelector(GetSoftFrontPanelArguments)
            .ToCommand();

        /// <summary>
        /// The base content is added first, so the switch-specific commands appear after it.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            base.CreateConfigurationPaneCommandContentCore(context, content);

            // The Soft Front Panel doesn't support remote devices. Trying to launch it for a remote device
            // just shows up a dialog with a false instruction that the remote system doesn't have Soft Front Panel installed
            // which is wrong, because the remote system may not be a Windows system at all.
            if (!DiscoveryUtilities.IsContentInRemoteSystem(content))
            {
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new[] { SoftFrontPanel });
            }

            // The using block closes the configuration pane content scope once both buttons are
            // added, so they are grouped together.
            using (context.AddConfigurationPaneContent())
            {
                // Reuses the IVI configuration ID defined in SwitchCommands, so both files refer
                // to the same command help ID.
                AdvancedCommands.AddIviConfigurationContent(context, content, SwitchCommands.IviConfigurationUniqueId);

                SystemDocumentCommands.AddDeviceRoutesButtonContent(context, content, DeviceRoutesUniqueId);
            }
        }

        /// <summary>
        /// Turns a hardware alias of "PXI1Slot2" into "/device:PXI1Slot2". When the content has no
        /// alias, it returns an empty string and the Soft Front Panel starts without a device
        /// argument.
        /// </summary>
        private static string GetSoftFrontPanelArguments(ISystemModelContent content)
        {
            string arguments = string.Empty;
            if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out string resource))
            {
                arguments = "/device:" + resource;
            }

            return arguments;
        }
    }
}
