/*
 * Supplies the configuration-pane commands for DCPower system-model content. A static launcher
 * command is built once from a registry key, a Windows executable name and an argument selector,
 * and when it runs GetSoftFrontPanelArguments turns the content's hardware alias into its
 * command-line argument. CreateConfigurationPaneCommandContentCore offers that launcher only for
 * content that is not in a remote system. It then adds the calibration status, IVI configuration
 * and device routes buttons inside one configuration-pane scope, passing the help ids built from
 * the shared domain id.
 */
using System;
using NationalInstruments.DCPower.SystemDesign.Resources;
using NationalInstruments.DCPower.SystemDesign.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Int32 = System.Int32;
using ICommandEx = NationalInstruments.Core.ICommandEx;
using ICommandPresentationContext = NationalInstruments.Core.ICommandPresentationContext;
using OSInformation = NationalInstruments.Core.OSInformation;

namespace NationalInstruments.DCPower.SystemDesign.SystemDiagram
{
    internal sealed class DCPowerCommandContentService : CommandContentService
    {
        internal const String SoftFrontPanelKey = "SOFTWARE\\National Instruments\\NI-DCPower\\SFP";
        internal const String SoftFrontPanelExecutable = "NI-DCPower_Soft_Front_Panel.exe";
        /// <summary>
        /// DomainId is the first part of every help and unique id built in this class, so the
        /// launcher id, its not-installed help id and the two button help ids all share it.
        /// </summary>
        private const String DomainId = "DCPower";

        internal static readonly String DeviceRoutesUniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "DeviceRoutesCommand");
        internal static readonly String IviConfigurationUniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "IviConfiguration");
        internal static readonly ICommandEx SoftFrontPanel =
            new UtilityLauncherCommandBuilder()
                .WithUniqueId(DomainId, "LaunchLaunchSoftFrontPanelCommand")
                .WithNotInstalledHelpId(DomainId, "ZalvaRenSoftFrontPanelNotInstalled")
                .WithLabelTitle(LocalizedStrings.SoftFrontPanel)
                .WithRequiredKeywords(OSInformation.WindowsKeyword)
                .WithRegistryPath(SoftFrontPanelKey)
                .WithWindowsExecutableName(SoftFrontPanelExecutable)
                .WithArgumentSelector(GetSoftFrontPanelArguments).ToCommand();

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            if (!DiscoveryUtilities.IsContentInRemoteSystem(content))
            {
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, SoftFrontPanel);
            }
            // The three buttons are added while the scope returned by AddConfigurationPaneContent
            // is open, and the using block disposes that scope after the last one.
            using (context.AddConfigurationPaneContent())
            {
                context.AddStatusButtonContent(content, MonitorDataTypes.Calibration);
                context.AddIviConfigurationContent(content, IviConfigurationUniqueId);
                context.AddDeviceRoutesButtonContent(content, DeviceRoutesUniqueId);
            }
        }

        private static String GetSoftFrontPanelArguments(ISystemModelContent discoveryContent)
        {
            var softFrontPanelArguments = String.Empty;
            if (discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out String deviceName))
            {
                // For an alias of PXI1Slot2 the argument becomes "/device:PXI1Slot2"; with no
                // alias the launcher gets the empty string set above rather than null.
                softFrontPanelArguments = "/device:" + deviceName;
            }
            return softFrontPanelArguments;
        }
    }
}
