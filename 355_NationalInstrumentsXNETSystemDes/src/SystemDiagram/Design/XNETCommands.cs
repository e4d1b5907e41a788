using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram.Design;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;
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
