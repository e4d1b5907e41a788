/*
 * Defines the compile-time node for UDP Multicast Open, whose behavior depends on a mode fixed at
 * construction: ReadOnly, ReadWrite or WriteOnly. Type propagation checks which terminals are
 * wired. It then normalizes the net address, and in the two read modes also the multicast address,
 * to UInt32 when a numeric value is wired and to String otherwise. Decomposition creates the
 * multicast open primitive, maps outer terminals onto it by name, and inserts string-to-IP
 * conversion nodes where an address terminal was typed as String. The stored mode selects which
 * mode-specific terminals are checked, retyped and mapped in both phases.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.ExecutionFramework;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class UdpMulticastOpenNode : PluginNode
    {
        /// <summary>
        /// Set once by a constructor and read by both type propagation and decomposition to choose
        /// which terminals apply.
        /// </summary>
        private readonly UdpMulticastOpenMode _nodeMode;

        public UdpMulticastOpenMode NodeMode
        {
            get { return _nodeMode; }
        }

        // Default values used in Dfir construction.
        public const ushort TimeToLiveDefaultValue = 1;

        // Terminal name constants
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// These names must match the names in the node's terminal info, because every
        /// GetTerminalByName lookup and every association goes by them.
        /// </summary>
        public const string ActualPortTerminalName = "actual port";
        public const string ConnectionIdTerminalName = "connection ID";
        public const string NetAddressTerminalName = "net address";
        public const string ErrorInTerminalName = "error in";
        public const string TimeToLiveTerminalName = "time-to-live";
        public const string MulticastAddressTerminalName = "multicast address";
        public const string PortTerminalName = "port";

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMulticastOpenNode"/> class.
        /// </summary>
        /// <param name="parentNode">The node that owns this node.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> for this node.</param>
        public UdpMulticastOpenNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, UdpMulticastOpenMode nodeMode) : base(parentNode, terminalInfo)
        {
            // The mode is stored exactly as given, with no checking against the terminals present.
            _nodeMode = nodeMode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpMulticastOpenNode"/> class.
        /// </summary>
        /// <param name="parentNode">The node that owns this node.</param>
        /// <param name="nodeToCopy">The node being copied.</param>
        /// <param name="nodeCopyInfo">The <see cref="NodeCopyInfo"/> for the copy operation.</param>
        public UdpMulticastOpenNode(Node parentNode, UdpMulticastOpenNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // Copies keep the source's mode, so a copied node propagates types and decomposes the
            // same way as the original.
            _nodeMode = nodeToCopy.NodeMode;
        }

        /// <summary>
        /// Create a copy of this node
        /// </summary>
        /// <param name="newParentNode">The parent node that will own the new copy.</param>
        /// <param name="copyInfo">The node copy info</param>
        /// <returns>A copy of the node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Goes through the copy constructor, so the mode is carried into the copy.
            return new UdpMulticastOpenNode(newParentNode, this, copyInfo);
        }

        #region Terminals
        /// <summary>
        /// Each terminal property looks the terminal up by name on every access rather than caching
        /// it.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get
            {
                return GetTerminalByName(ErrorOutTerminalName);
            }
        }

        public Terminal ActualPortTerminal
        {
            get
            {
                return GetTerminalByName(ActualPortTerminalName);
            }
        }

        public Terminal ConnectionIDTerminal
        {
            get
            {
                return GetTerminalByName(ConnectionIdTerminalName);
            }
        }

        public Terminal NetAddressTerminal
        {
            get
            {
                return GetTerminalByName(NetAddressTerminalName);
            }
        }

        public Terminal ErrorInTerminal
        {
            get
            {
                return GetTerminalByName(ErrorInTerminalName);
            }
        }

        /// <summary>
        /// Returns the terminal named by TimeToLiveTerminalName.
        /// </summary>
        public Terminal TimeMinusToMinusLiveTerminal
        {
            get
            {
                return GetTerminalByName(TimeToLiveTerminalName);
            }
        }

        public Terminal MulticastAddrTerminal
        {
            get
            {
                return GetTerminalByName(MulticastAddressTerminalName);
            }
        }

        public Terminal PortTerminal
        {
            get
            {
                return GetTerminalByName(PortTerminalName);
            }
        }
        #endregion

        /// <summary>
        /// Indicates that the UDP Multicast Open node should always decompose since there is no proper
        /// way to determine if there is a primitive implementation available at the node level.
        /// </summary>
        /// <param name="targetInfo">Information about the current target</param>
        /// <returns>DecomposeStrategy.Early</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // targetInfo is not consulted, so every target gets the same answer.
            return DecomposeStrategy.Early;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The net address first takes the type of whatever is wired to it, then it is forced
            // to UInt32 for any numeric type and to String for anything else. For example, a wired
            // I32 becomes UInt32 and a wired string stays String.
            var netAddressTerminal = GetTerminalByName(NetAddressTerminalName);
            SemanticAnalysisTools.PullInputType(netAddressTerminal);
            netAddressTerminal.DataType = netAddressTerminal.DataType.IsNumeric() ? PFTypes.UInt32 : PFTypes.String;

            // Port is the only input required in every mode; net address and error in are only
            // recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(PortTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(NetAddressTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(ErrorInTerminalName));

            // Looked up once here; only the ReadOnly and ReadWrite cases use it.
            var multiCastAddressTerminal = GetTerminalByName(MulticastAddressTerminalName);
            switch (_nodeMode)
            {
                // ReadOnly requires a multicast address and normalizes its type the same way as
                // the net address; time-to-live is not checked.
                case UdpMulticastOpenMode.ReadOnly:
                    SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(MulticastAddressTerminalName));
                    SemanticAnalysisTools.PullInputType(multiCastAddressTerminal);
                    multiCastAddressTerminal.DataType = multiCastAddressTerminal.DataType.IsNumeric() ? PFTypes.UInt32 : PFTypes.String;
                    break;

                // ReadWrite applies the ReadOnly rules and also adds a recommended-connection
                // check on time-to-live.
                case UdpMulticastOpenMode.ReadWrite:
                    SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(MulticastAddressTerminalName));
                    SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(TimeToLiveTerminalName));
                    SemanticAnalysisTools.PullInputType(multiCastAddressTerminal);
                    multiCastAddressTerminal.DataType = multiCastAddressTerminal.DataType.IsNumeric() ? PFTypes.UInt32 : PFTypes.String;
                    break;

                // WriteOnly neither checks nor retypes the multicast address; only time-to-live is
                // checked, as recommended.
                case UdpMulticastOpenMode.WriteOnly:
                    SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(TimeToLiveTerminalName));
                    break;
            }

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Port, error in, connection ID and error out are mapped directly in every mode.
            UdpMulticastOpenPrimitiveWrapper primitive = UdpMulticastOpenPrimitiveWrapper.Create(diagram);
            terminalAssociator.AssociateTerminalByIdentifier(PortTerminalName, primitive.PortTerm);
            // A connected net address typed as String is converted to a numeric address first; an
            // unconnected terminal or a UInt32 one goes straight to the primitive.
            if (GetTerminalByName(NetAddressTerminalName).IsConnected && GetTerminalByName(NetAddressTerminalName).DataType.IsString())
            {
                var stringToIpAddressNode = StringToIpWithZeroDefaultValue.Create(diagram);
                // Both conversion inputs are associated with the same outer net address, so one
                // wired string feeds the name and the default name alike.
                terminalAssociator.AssociateTerminalByIdentifier(NetAddressTerminal.Name, stringToIpAddressNode.NameTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(NetAddressTerminal.Name, stringToIpAddressNode.DefaultNameTerminal);
                // The converted address, not the outer string, is what reaches the primitive.
                WiringHelpers.WireTogether(stringToIpAddressNode.NetAddressTerminal, primitive.NetAddressTerm);
            }
            else
            {
                terminalAssociator.AssociateTerminalByIdentifier(NetAddressTerminalName, primitive.NetAddressTerm);
            }
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, primitive.ErrorInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdTerminalName, primitive.ConnectionIdTerm);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, primitive.ErrorOutTerm);

            // The IsString checks below read the type that DoTypePropagationAsync set on this
            // terminal in the read modes.
            var terminal = GetTerminalByName(MulticastAddressTerminalName);
            switch (_nodeMode)
            {
                // ReadOnly maps actual port and the multicast address, and leaves time-to-live
                // unmapped.
                case UdpMulticastOpenMode.ReadOnly:
                    terminalAssociator.AssociateTerminalByIdentifier(ActualPortTerminalName, primitive.ActualPortTerm);

                    if (terminal.DataType.IsString())
                    {
                        // A String multicast address is routed through a conversion node, whose
                        // output feeds the primitive.
                        var stringToIpAddressNode = StringToIpAddressNode.Create(diagram, false);
                        terminalAssociator.AssociateTerminalByIdentifier(MulticastAddressTerminalName, stringToIpAddressNode.NameTerminal);
                        WiringHelpers.WireTogether(stringToIpAddressNode.NetAddressTerminal, primitive.MulticastAddressTerm);
                    }
                    else
                    {
                        terminalAssociator.AssociateTerminalByIdentifier(MulticastAddressTerminalName, primitive.MulticastAddressTerm);
                    }
                    break;

                case UdpMulticastOpenMode.ReadWrite:
                    // ReadWrite maps the same terminals as ReadOnly and, in addition, feeds
                    // time-to-live.
                    terminalAssociator.AssociateTerminalByIdentifier(ActualPortTerminalName, primitive.ActualPortTerm);
                    if (terminal.DataType.IsString())
                    {
                        var stringToIpAddressNode = StringToIpAddressNode.Create(diagram, false);
                        terminalAssociator.AssociateTerminalByIdentifier(MulticastAddressTerminalName, stringToIpAddressNode.NameTerminal);
                        WiringHelpers.WireTogether(stringToIpAddressNode.NetAddressTerminal, primitive.MulticastAddressTerm);
                    }
                    else
                    {
                        terminalAssociator.AssociateTerminalByIdentifier(MulticastAddressTerminalName, primitive.MulticastAddressTerm);
                    }

                    // An unwired time-to-live gets a UInt16 constant of TimeToLiveDefaultValue (1)
                    // wired in, so in this mode the primitive always receives a value.
                    if (GetTerminalByName(TimeToLiveTerminalName).IsConnected)
                    {
                        terminalAssociator.AssociateTerminalByIdentifier(TimeToLiveTerminalName, primitive.TimeToLiveTerm);
                    }
                    else
                    {
                        var timeToLiveDefaultValueConstant = Constant.Create(diagram, TimeToLiveDefaultValue, PFTypes.UInt16);
                        WiringHelpers.WireTogether(
                            timeToLiveDefaultValueConstant.OutputTerminal,
                            primitive.TimeToLiveTerm);
                    }
                    break;

                // WriteOnly maps only time-to-live, even when it is unwired and with no default
                // constant. Actual port and the multicast address are not mapped in this mode.
                case UdpMulticastOpenMode.WriteOnly:
                    terminalAssociator.AssociateTerminalByIdentifier(TimeToLiveTerminalName, primitive.TimeToLiveTerm);
                    break;
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
