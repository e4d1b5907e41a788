/*
 * Builds the commands shown for a function generator module in the configuration pane. A soft
 * front panel launcher is offered only for local systems, and status, IVI configuration and device
 * routes buttons are grouped in one pane block. The launcher is one shared static command, and
 * GetSoftFrontPanelArguments derives its arguments from each content item's discovery data.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Design;
using NationalInstruments.SystemModel;

  namespace NationalInstruments.Fgen.SystemDesign.SystemDiagram
{
    /// <summary>
    /// This class builds command contents of the Fgen Module Configuration Pane.
    /// </summary>
    internal class FgenCommandContentService : CommandContentService
    {
        /// <summary>
        /// These two values are the registry path and executable name handed to the launcher
        /// builder below. They are internal, so other code in this assembly can refer to the same
        /// location.
        /// </summary>
        internal const string SoftFrontPanelKey = @"SOFTWARE\National Instruments\NI-FGEN\SFP";
        internal const string SoftFrontPanelExecutable = "NI-FGEN Soft Front Panel.exe";

        /// <summary>
        /// This prefix is shared by every command and help id built in this class, so all of them
        /// fall in the same domain.
        /// </summary>
        private const string DomainId = "Fgen";

        internal static readonly string DeviceRoutesUniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "DeviceRoutesCommand");

        internal static readonly string IviConfigurationUniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "IviConfiguration");

        /// <summary>
        /// This command is built once as a static field. Its command line is not fixed here,
        /// because WithArgumentSelector hands GetSoftFrontPanelArguments to the builder so the
        /// arguments depend on the content.
        /// </summary>
        internal static readonly ICommandEx SoftFrontPanel =
                new UtilityLauncherCommandBuilder()
                    .WithUniqueId(DomainId, "LaunchLaunchSoftFrontPanelCommand")
                    .WithNotInstalledHelpId(DomainId, "DrateMexSoftFrontPanelNotInstalled")
                    .WithLabelTitle(Resources.LocalizedStrings.SoftFrontPanel)
                    .WithRequiredKeywords(OSInformation.WindowsKeyword)
                    .WithRegistryPath(SoftFrontPanelKey)
                    .WithWindowsExecutableName(SoftFrontPanelExecutable)
                    .WithArgumentSelector(GetSoftFrontPanelArguments)
                    .ToCommand();

        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The soft front panel is a local executable, so its command is added only when the
            // content does not belong to a remote system.
            if (!DiscoveryUtilities.IsContentInRemoteSystem(content))
            {
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, SoftFrontPanel);
            }

            // All three buttons are added inside the scope returned by
            // AddConfigurationPaneContent, in this order.
            using (context.AddConfigurationPaneContent())
            {
                context.AddStatusButtonContent(content, MonitorDataTypes.ProgramCounter);
                context.AddIviConfigurationContent(content, IviConfigurationUniqueId);
                context.AddDeviceRoutesButtonContent(content, DeviceRoutesUniqueId);
            }
        }

        /// <summary>
        /// The alias Dev1, for example, yields "/device:Dev1". With no hardware alias in the
        /// discovery data the result stays empty, and the panel is launched without arguments.
        /// </summary>
        private static string GetSoftFrontPanelArguments(ISystemModelContent discoveryContent)
        {
            var args = string.Empty; // no arguments by default
            if (discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string deviceName))
            {
                args = "/device:" + deviceName;
            }

            return args;
        }
    }
}
