using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler.Dfir;
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// DFIR node representing data comms core UDP Open node
    /// </summary>
    internal class UdpOpenNode : PluginNode
    {
        /// <summary>
        /// Term: error out
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Term: actual port
        /// </summary>
        public Terminal ActualPortTerminal => Terminals[1];

        /// <summary>
        /// Term: connection ID
        /// </summary>
        public Terminal ConnectionIDTerminal => Terminals[2];

        /// <summary>
        /// Term: net address
        /// </summary>
        public Terminal NetAddressTerminal => Terminals[3];

        /// <summary>
        /// Term: error in
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[4];

        /// <summary>
        /// Term: timeout ms
        /// </summary>
        public Terminal TimeoutMsTerminal => Terminals[5];

        /// <summary>
        /// Term: service name
        /// </summary>
        public Terminal ServiceNameTerminal => Terminals[6];

        /// <summary>
        /// Term: port
        /// </summary>
        public Terminal PortTerminal => Terminals[7];

        /// <summary>
        /// Creates and returns a new UdpOpenNode with nothing wired
        /// </summary>
        /// <param name="diagram">Diagram that this node will reside in</param>
        /// <returns>newly created UdpOpenNode</returns>
        public static UdpOpenNode Create(Diagram diagram)
        {
            // The new node has no wires. Its terminals come from _terminalData, except that net
            // address starts as String (see GetTerminalInfo).
            return new UdpOpenNode(diagram);
        }

        /// <summary>
        /// Unique identifier of this resource
        /// </summary>
        public static readonly int StaticResourceId = 1723;

        /// <summary>
        /// Unique identifier of this resource
        /// </summary>
        public int ResourceId => StaticResourceId;

        /// <summary>
        /// Entry order fixes the terminal indices. The accessors above read Terminals[0] to
        /// Terminals[7] in this order, and legacy primitive terminal i is matched to entry i. The 4
        /// given for error out is the index of error in within this list, so keep the two in step
        /// if entries move. Net address is listed as UInt32, the type the legacy primitive is
        /// given, while the node's own terminal starts as String.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData("error out", 0, 4, false, true, false, false, false, false, false,
                                         PFTypes.Error),
            new TypeSpecificTerminalData("actual port", 2, 0, false, true, false, false, false, false, false,
                                         PFTypes.UInt16),
            new TypeSpecificTerminalData("connection ID", 3, 0, false, true, false, false, false, false, false,
                                         UdpNetworkConnectionRefnum),
            new TypeSpecificTerminalData("net address", 7, 0, true, true, false, false, false, false, false,
                                         PFTypes.UInt32),
            new TypeSpecificTerminalData("error in", 8, 0, true, true, false, false, false, true, false,
                                         PFTypes.Error),
            new TypeSpecificTerminalData("timeout ms", 9, 0, true, true, false, false, false, false, false,
                                         PFTypes.Int32),
            new TypeSpecificTerminalData("service name", 10, 0, true, true, false, false, false, false, false,
                                         PFTypes.String),
            new TypeSpecificTerminalData("port", 11, 0, true, false, true, false, false, false, false,
                                         PFTypes.UInt16)
        };

        /// <summary>
        /// numTerminals must equal the 8 entries of _terminalData, because loops run to
        /// NumTerminals and index that list. primitiveManagerUniqueIdentifier repeats
        /// StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            /* procedurality */ PrimitiveProc.Miscellaneous,
            /* pcId */ 103,
            /* resourceName */ "UDP Open",
            /* primitiveManagerUniqueIdentifier */ 1723,
            /* numTerminals */ 8,
            /* numParams */ 5,
            /* numLocalStaticVars */ 3,
            /* targetMask */ 4815,
            /* number */ 15,
            /* methodCode */ 0,
            /* preview */ false,
            /* terminalData */ _terminalData,
            /* async */ false,
            /* functional */ true,
            /* deallocates */ false);

        /// <summary>
        /// Returns the compiler's data structure containing static information about this node
        /// </summary>
        public static TypeSpecificPrimitiveData StaticTypeSpecificData => _primitiveData;

        /// <summary>
        /// Returns the compiler's data structure containing static information about this node
        /// </summary>
        public TypeSpecificPrimitiveData TypeSpecificData => StaticTypeSpecificData;

        /// <summary>
        /// Returns the data structure containing information about one of this node's terminals
        /// </summary>
        /// <param name="index">Index of the terminal</param>
        /// <returns>Type specific data about the specified terminal</returns>
        public static TypeSpecificTerminalData GetStaticTypeSpecificTerminalData(int index)
        {
            // Terminal reordering happens at the plugin node level, so always
            // return terminals in their original order.
            NationalInstruments.Verifier.Verify(index, index < StaticTypeSpecificData.NumberOfTerminals &&
                                                       index >= 0,
                                                ExceptionGenerator.ArgumentOutOfRange,
                                                nameof(index));
            // An index outside 0 to NumTerminals - 1 fails the check above as ArgumentOutOfRange,
            // so this never reads past the list.
            return _terminalData[index];
        }

        /// <summary>
        /// Returns the data structure containing information about one of this node's terminals
        /// </summary>
        /// <param name="index">Index of the terminal</param>
        /// <returns>Type specific data about the specified terminal</returns>
        public TypeSpecificTerminalData GetTypeSpecificTerminalData(int index)
        {
            return GetStaticTypeSpecificTerminalData(index);
        }

        private UdpOpenNode(Diagram diagram) : base(diagram,
            GetTerminalInfo(_terminalData)) { }

        /// <summary>
        /// Returns terminal info for this node obtained from terminal model data.
        /// </summary>
        /// <param name="terminalData">A list of type specific terminal data</param>
        /// <returns>Plugin node terminal info</returns>
        protected static PluginNodeTerminalInfo GetTerminalInfo(IEnumerable<TypeSpecificTerminalData> terminalData)
        {
            // call PluginNodeTerminalInfo constructor
            return new PluginNodeTerminalInfo(terminalData.Select(
                data =>
                    // create a CommonPluginNodeTerminalInfo for the terminal
                    new CommonPluginNodeTerminalInfo
                    {
                        Name = data.Name,
                        Direction = data.TerminalDirection,
                        DataType = data.Name.Equals("net address") ? PFTypes.String : data.DefaultDataType // Get the CommonPluginNodeTerminalInfo for this node
                    }).ToList());
        }

        /// <summary>
        /// The node carries no state of its own, so the base copy is all that is needed.
        /// </summary>
        private UdpOpenNode(Diagram newParentDiagram, UdpOpenNode nodeToCopy, NodeCopyInfo copyInfo) : base(
            newParentDiagram,
            nodeToCopy,
            copyInfo)
        {
        }

        /// <summary>
        /// Copies a node into a diagram
        /// </summary>
        /// <param name="newParentNode">New parent node</param>
        /// <param name="copyInfo">Information about the node being copied</param>
        /// <returns>Newly created and copied node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // newParentNode must be a Diagram; any other node type throws InvalidCastException
            // here.
            var dfir = (Diagram)newParentNode;
            return new UdpOpenNode(dfir, this, copyInfo);
        }

        ///<inheritdoc/>
        public override Task DoTypePropagationAsync(Node node,
                                                          ITypePropagationAccessor typePropagationAccessor,
                                                          CompileCancellationToken cancellationToken)
        {
            // Recommended checks apply only to inputs, so a recommended output never reports an
            // unwired warning.
            for (int i = 0; i < TypeSpecificData.NumberOfTerminals; i++)
            {
                var terminal = node.Terminals[i];
                var td = GetTypeSpecificTerminalData(i);
                if (td.Required)
                {
                    SemanticAnalysisTools.TestRequiredTerminalConnected(terminal);
                }
                if (td.Recommended && terminal.IsInput)
                {
                    SemanticAnalysisTools.TestRecommendedTerminalConnected(terminal);
                }
            }

            // Net address takes the wired type, then is narrowed to two outcomes. Any numeric, for
            // example Int32, becomes UInt32, and anything else becomes String. DecomposeAsync
            // depends on there being only these two.
            SemanticAnalysisTools.PullInputType(NetAddressTerminal);
            if (NetAddressTerminal.DataType.IsNumeric())
                NetAddressTerminal.DataType = PFTypes.UInt32;
            else
                NetAddressTerminal.DataType = PFTypes.String;
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // A UInt32 address goes straight to the primitive. An unwired net address also takes
            // this path, so no string converter is built for it.
            if (NetAddressTerminal.DataType.IsUInt32() || !NetAddressTerminal.IsConnected)
            {
                CreateLegacyPrimitive(diagram, terminalAssociator);
                return AsyncHelpers.CompletedTask;
            }

            // String address: StringToIpWithZeroDefaultValue converts the text, and its result
            // feeds the primitive's net address.
            var stringToIp = StringToIpWithZeroDefaultValue.Create(diagram);
            // Passing false keeps net address from being associated with the primitive's UInt32
            // input, so the string terminal binds only to the converter below.
            var node = CreateLegacyPrimitive(diagram,
                                             terminalAssociator,
                                             associateNetAddressTerminal: false);
            // The same outer net address feeds both the name and the default name inputs of the
            // converter.
            terminalAssociator.AssociateTerminalByIdentifier(NetAddressTerminal.Name, stringToIp.NameTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(NetAddressTerminal.Name, stringToIp.DefaultNameTerminal);
            // Index 3 is net address in the legacy terminal order set by _terminalData.
            WiringHelpers.WireTogether(stringToIp.NetAddressTerminal, node.Terminals[3]);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Builds one primitive terminal per table entry, typed from the table defaults rather than
        /// from this node's current types. So the primitive's net address is always UInt32, even
        /// when the node's terminal is String.
        /// </summary>
        private LegacyPrimitive CreateLegacyPrimitive(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            bool associateNetAddressTerminal = true)
        {
            var legacyNode = LegacyPrimitive.Create(
                diagram,
                TypeSpecificData.ResourceName,
                ResourceId,
                TypeSpecificData.Functional,
                TypeSpecificData.Async,
                TypeSpecificData.NumberOfTerminals);
            for (int i = 0; i < TypeSpecificData.NumberOfTerminals; i++)
            {
                var td = GetTypeSpecificTerminalData(i);
                var terminal = legacyNode.Terminals[i];
                terminal.DataType = td.DefaultDataType;
                terminal.Direction = td.TerminalDirection;
                // Net address is skipped only when the caller wires it separately through a
                // converter.
                if (!(td.Name == "net address" && !associateNetAddressTerminal))
                {
                    terminalAssociator.AssociateTerminalByIdentifier(td.Name, terminal);
                }
            }

            return legacyNode; // Legacy Primitive that implements the Primitive behavior
        }

        ///<inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }
    }
}
