/*
 * Builds the configuration-pane commands for scope devices. It adds a soft front panel launcher
 * for local systems, a read-only RIO resource name when that value is set, IVI status and
 * configuration content, and the parent-device command. The launcher passes the discovered
 * hardware alias as its argument. The resource name it shows is the ScopeSymbols.RioResourceName
 * value that ScopeResourceChangeService writes during discovery.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Scope.SystemDesign.Resources;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Scope.SystemDesign.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemDiagram
{
    internal class ScopeCommandContentService : CommandContentService
    {
        private const string DomainId = "Scope";

        /// <summary>
        /// Help id handed to AddIviConfigurationContent, built once from the Scope domain and the
        /// IviConfiguration name.
        /// </summary>
        internal static readonly string IviConfigurationUniqueId = ContextHelpHelper.CreateCommandHelpId(
            "Scope", 
            "IviConfiguration");

        #region Command Definitions

        internal const string SoftFrontPanelKey = @"SOFTWARE\National Instruments\NI-SCOPE\SFP";
        internal const string SoftFrontPanelExecutable = "NI-SCOPE Soft Front Panel.exe";

        /// <summary>
        /// The launcher finds the program through the registry key and executable name above,
        /// applies only under the Windows keyword, and has its own help id for when the program is
        /// not installed. It takes its arguments from GetSoftFrontPanelArguments.
        /// </summary>
        internal static readonly ICommandEx SoftFrontPanel = new UtilityLauncherCommandBuilder()
            .WithUniqueId("Scope", "LaunchLaunchSoftFrontPanelCommand")
            .WithNotInstalledHelpId("Scope", "TelveRexSoftFrontPanelNotInstalled")
            .WithLabelTitle(LocalizedStrings.SoftFrontPanel)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithRegistryPath(SoftFrontPanelKey)
            .WithWindowsExecutableName(SoftFrontPanelExecutable)
            .WithArgumentSelector(GetSoftFrontPanelArguments)
            .ToCommand();

        /// <summary>
        /// Read-only text row for RioResourceName; it needs discovery content and carries weight
        /// .15.
        /// </summary>
        public static readonly ICommandEx RioResourceNameCommand = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.RioResourceName)
            .WithUniqueId("Scope", "DisplayResourceNameCommand")
            .WithWeight(.15d)
            .WithDiscoveryContentRequired()
            .WithReadOnlySymbol(ScopeSymbols.RioResourceName)
            .ToCommand();
        #endregion Command Definitions

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Content in a remote system gets no launcher, so the soft front panel is offered only
            // for local devices.
            if (!content.IsContentInRemoteSystem())
            {
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, SoftFrontPanel);
            }

            using (context.AddConfigurationPaneContent())
            {
                // Devices without a RIO resource name get no Device Details group from this
                // method.
                if (content.IsValueSet(ScopeSymbols.RioResourceName))
                {
                    using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                    {
                        context.Add(RioResourceNameCommand, StaticTextFactory.ForConfigurationPane);
                    }
                }

                context.AddStatusButtonContent(content, MonitorDataTypes.IviConfigurationStatus);
                context.AddIviConfigurationContent(content, IviConfigurationUniqueId);
                HardwareAssociationCommands.AddParentDeviceCommand(context);
            }
        }

        /// <summary>
        /// For an alias of Dev1 this returns /device:Dev1. When the discovery content has no
        /// HardwareAlias value, the result is an empty string and the launcher gets no device
        /// argument.
        /// </summary>
        private static string GetSoftFrontPanelArguments(ISystemModelContent discoveryContent)
        {
            var arguments = string.Empty;
            if (discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias))
            {
                arguments = "/device:" + hardwareAlias;
            }

            return arguments;
        }
    }
}
