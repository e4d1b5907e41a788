using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design
{
    /// <summary>
    /// Commands for CAN, LIN, FlexRay configurable models
    /// </summary>
    internal class XNETCommands
    {
        /// <summary>
        /// Command to set Port Number
        /// </summary>
        public static readonly ICommandEx PortNumber = new ShellSelectionRelayCommand(
            null, UpdatePortNumber)
        {
            LabelTitle = LocalizedStrings.PortNumber,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("XNETCommands", "XNET_PortNumber"),
            SupportsMultipleSelection = false,
            Weight = XNETCommandHelpers.PortNumberWeight
        };

        /// <summary>
        /// Command to set the protocol
        /// </summary>
        public static readonly ICommandEx Protocol = new ShellSelectionRelayCommand(
            null, UpdateProtocol)
        {
            LabelTitle = LocalizedStrings.Protocol,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("XNETCommands", "XNET_Protocol"),
            SupportsMultipleSelection = false,
            Weight = XNETCommandHelpers.ProtocolWeight
        };

        /// <summary>
        /// Shows the port's AdapterName (read from the matching discovered hardware when there is one).
        /// </summary>
        public static readonly ICommandEx AdapterName = new ShellSelectionRelayCommand(
            null, (parameter, selection, host, site) => UpdateText(XNETSymbols.XNET_EnetAdapterName, parameter, selection))
        {
            LabelTitle = LocalizedStrings.AdapterName,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("XNETCommands", "XNET_EnetAdapterName"),
            SupportsMultipleSelection = false,
            Weight = 0.13
        };

        /// <summary>
        /// Shows the port's AdapterDescription (read from the matching discovered hardware when there is one).
        /// </summary>
        public static readonly ICommandEx AdapterDescription = new ShellSelectionRelayCommand(
            null, (parameter, selection, host, site) => UpdateText(XNETSymbols.XNET_EnetAdapterDescription, parameter, selection))
        {
            LabelTitle = LocalizedStrings.AdapterDescription,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("XNETCommands", "XNET_EnetAdapterDescription"),
            SupportsMultipleSelection = false,
            Weight = 0.14
        };

        /// <summary>
        /// Shows the port's MacAddress (read from the matching discovered hardware when there is one).
        /// </summary>
        public static readonly ICommandEx MacAddress = new ShellSelectionRelayCommand(
            null, (parameter, selection, host, site) => UpdateText(XNETSymbols.XNET_EnetMacAddress, parameter, selection))
        {
            LabelTitle = LocalizedStrings.MacAddress,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("XNETCommands", "XNET_EnetMacAddress"),
            SupportsMultipleSelection = false,
            Weight = 0.15
        };

        /// <summary>
        /// Shows the port's IPAddress (read from the matching discovered hardware when there is one).
        /// </summary>
        public static readonly ICommandEx IPAddress = new ShellSelectionRelayCommand(
            null, (parameter, selection, host, site) => UpdateText(XNETSymbols.XNET_EnetIPAddress, parameter, selection))
        {
            LabelTitle = LocalizedStrings.IPAddress,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("XNETCommands", "XNET_EnetIPAddress"),
            SupportsMultipleSelection = false,
            Weight = 0.16
        };

        /// <summary>
        /// Shows the port's LinkSpeed (read from the matching discovered hardware when there is one).
        /// </summary>
        public static readonly ICommandEx LinkSpeed = new ShellSelectionRelayCommand(
            null, (parameter, selection, host, site) => UpdateText(XNETSymbols.XNET_EnetLinkSpeed, parameter, selection))
        {
            LabelTitle = LocalizedStrings.LinkSpeed,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("XNETCommands", "XNET_EnetLinkSpeed"),
            SupportsMultipleSelection = false,
            Weight = 0.17
        };

        /// <summary>
        /// Chooses the port's PortMode from the values of <see cref="XNET_EnetPortModeEnum"/>.
        /// </summary>
        public static readonly ICommandEx PortMode = new ChoiceCommandBuilder<XNET_EnetPortModeEnum>()
            .WithLabelTitle(LocalizedStrings.PortMode)
            .WithUniqueId("XNETCommands", "XNET_EnetPortMode")
            .WithChoices(value => value.ToString(), (IEnumerable<XNET_EnetPortModeEnum>)Enum.GetValues(typeof(XNET_EnetPortModeEnum)))
            .WithReadWriteSymbol(XNETSymbols.XNET_EnetPortMode)
            .WithWeight(0.18)
            .ToCommand();

        /// <summary>
        /// Chooses the port's PhyState from the values of <see cref="XNET_EnetPhyStateEnum"/>.
        /// </summary>
        public static readonly ICommandEx PhyState = new ChoiceCommandBuilder<XNET_EnetPhyStateEnum>()
            .WithLabelTitle(LocalizedStrings.PhyState)
            .WithUniqueId("XNETCommands", "XNET_EnetPhyState")
            .WithChoices(value => value.ToString(), (IEnumerable<XNET_EnetPhyStateEnum>)Enum.GetValues(typeof(XNET_EnetPhyStateEnum)))
            .WithReadWriteSymbol(XNETSymbols.XNET_EnetPhyState)
            .WithWeight(0.19)
            .ToCommand();

        /// <summary>
        /// Chooses the port's LinkSpeedConfigured from the values of <see cref="XNET_EnetLinkSpeedEnum"/>.
        /// </summary>
        public static readonly ICommandEx LinkSpeedConfigured = new ChoiceCommandBuilder<XNET_EnetLinkSpeedEnum>()
            .WithLabelTitle(LocalizedStrings.LinkSpeedConfigured)
            .WithUniqueId("XNETCommands", "XNET_EnetLinkSpeedConfigured")
            .WithChoices(value => value.ToString(), (IEnumerable<XNET_EnetLinkSpeedEnum>)Enum.GetValues(typeof(XNET_EnetLinkSpeedEnum)))
            .WithReadWriteSymbol(XNETSymbols.XNET_EnetLinkSpeedConfigured)
            .WithWeight(0.20)
            .ToCommand();

        private static bool UpdateText<TValue>(DynamicPropertySymbol<TValue> symbol, ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol(symbol, parameter, selection);
            return true;
        }

        /// <summary>
        /// The command only refreshes the displayed text and always reports success; host and site
        /// are not used.
        /// </summary>
        private static bool UpdatePortNumber(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol(XNETSymbols.XNET_PortNumber, parameter, selection);
            return true;
        }

        /// <summary>
        /// This works like UpdatePortNumber, but for the protocol symbol.
        /// </summary>
        private static bool UpdateProtocol(ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            XNETCommandHelpers.UpdateCommandTextWithSymbol(XNETSymbols.XNET_Protocol, parameter, selection);
            return true;
        }
    }
}
