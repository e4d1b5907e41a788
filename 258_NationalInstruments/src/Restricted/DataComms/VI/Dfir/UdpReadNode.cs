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
using NationalInstruments.Restricted.DataComms.VI.CommonModel;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// DFIR node representing data comms core UDP read node
    /// </summary>
    internal class UdpReadNode : PluginNode
    {
        /// <summary>
        /// Whether to output the address type as a UInt32 or String
        /// </summary>
        private readonly AddressOutputType _addressOutputType;

        /// <summary>
        /// Term: error out
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Term: data out
        /// </summary>
        public Terminal DataOutTerminal => Terminals[1];

        /// <summary>
        /// Term: connection ID out
        /// </summary>
        public Terminal ConnectionIDOutTerminal => Terminals[2];

        /// <summary>
        /// Term: port
        /// </summary>
        public Terminal PortTerminal => Terminals[3];

        /// <summary>
        /// Term: address
        /// </summary>
        public Terminal AddressTerminal => Terminals[4];

        /// <summary>
        /// Term: error in
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[5];

        /// <summary>
        /// Term: timeout ms
        /// </summary>
        public Terminal TimeoutMsTerminal => Terminals[6];

        /// <summary>
        /// Term: max size
        /// </summary>
        public Terminal MaxSizeTerminal => Terminals[7];

        /// <summary>
        /// Term: connection ID
        /// </summary>
        public Terminal ConnectionIDTerminal => Terminals[8];

        ///<inheritdoc/>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <summary>
        /// Creates and returns a new UdpReadNode
        /// </summary>
        /// <param name="diagram">The diagram that will own the new node</param>
        /// <param name="outputTypeValue">The configured output type for the address</param>
        /// <returns>a newly created UdpReadNode</returns>
        public static UdpReadNode Create(Diagram diagram, AddressOutputType outputTypeValue)
        {
            // outputTypeValue fixes the address type for the node's whole lifetime. Both type
            // propagation and decomposition read it, and copies keep it.
            return new UdpReadNode(diagram, outputTypeValue);
        }

        ///<inheritdoc/>
        public override Task DoTypePropagationAsync(Node node,
                                                          ITypePropagationAccessor typePropagationAccessor,
                                                          CompileCancellationToken cancellationToken)
        {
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
            
            // The UInt32 setting gives UInt32; every other AddressOutputType value gives String.
            AddressTerminal.DataType = _addressOutputType == AddressOutputType.UInt32 ? PFTypes.UInt32 : PFTypes.String;
            return AsyncHelpers.CompletedTask;
        }


        /// <summary>
        /// Unique identifier of this resource
        /// </summary>
        public static readonly int StaticResourceId = 1724;

        /// <summary>
        /// Unique identifier of this resource
        /// </summary>
        public int ResourceId => StaticResourceId;

        /// <summary>
        /// Entry order fixes the terminal indices for the accessors above and for the legacy
        /// primitive. The 5 on error out and the 8 on connection ID out are the indices of error in
        /// and connection ID in this list. Address is listed as UInt32; DoTypePropagationAsync
        /// retypes the node's own terminal from the configured output type.
        /// </summary>
        private static readonly List<TypeSpecificTerminalData> _terminalData = new List<TypeSpecificTerminalData>
        {
            new TypeSpecificTerminalData(
                "error out", 0, 5, false, true, false, false, false, false, false,
                PFTypes.Error),
            new TypeSpecificTerminalData(
                "data out", 2, 0, false, true, false, false, false, false, false,
                PFTypes.String),
            new TypeSpecificTerminalData(
                "connection ID out", 3, 8, false, true, false, false, false, false, false,
                UdpNetworkConnectionRefnum),
            new TypeSpecificTerminalData(
                "port", 4, 0, false, true, false, false, false, false, false,
                PFTypes.UInt16),
            new TypeSpecificTerminalData(
                "address", 6, 0, false, true, false, false, false, false, false,
                PFTypes.UInt32),
            new TypeSpecificTerminalData(
                "error in", 8, 0, true, true, false, false, false, true, false,
                PFTypes.Error),
            new TypeSpecificTerminalData(
                "timeout ms", 9, 0, true, true, false, false, false, false, false,
                PFTypes.Int32),
            new TypeSpecificTerminalData(
                "max size", 10, 0, true, true, false, false, false, false, false,
                PFTypes.Int32),
            new TypeSpecificTerminalData(
                "connection ID", 11, 0, true, false, true, false, false, false, false,
                UdpNetworkConnectionRefnum)
        };

        /// <summary>
        /// numTerminals must equal the 9 entries of _terminalData. primitiveManagerUniqueIdentifier
        /// repeats StaticResourceId.
        /// </summary>
        private static readonly TypeSpecificPrimitiveData _primitiveData = new TypeSpecificPrimitiveData(
            /* procedurality */ PrimitiveProc.Miscellaneous,
            /* pcId */ 104,
            /* resourceName */ "UDP Read",
            /* primitiveManagerUniqueIdentifier */ 1724,
            /* numTerminals */ 9,
            /* numParams */ 4,
            /* numLocalStaticVars */ 5,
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
            // An index outside 0 to NumTerminals - 1 fails the check above as ArgumentOutOfRange.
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


        private UdpReadNode(Diagram diagram, AddressOutputType outputTypeValue) : base(diagram,
            GetTerminalInfo(_terminalData))
        {
            _addressOutputType = outputTypeValue;
        }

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
                        DataType = data.DefaultDataType // Get the CommonPluginNodeTerminalInfo for this node
                    }).ToList());
        }

        private UdpReadNode(Diagram newParentDiagram, UdpReadNode nodeToCopy, NodeCopyInfo copyInfo) : base(
            newParentDiagram,
            nodeToCopy,
            copyInfo)
        {
            // Copies keep the configured address type; without this line a copy would hold the
            // enum's default value instead.
            _addressOutputType = nodeToCopy._addressOutputType;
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
            return new UdpReadNode(dfir, this, copyInfo);
        }
        /// <summary>
        /// Unlike UdpOpenNode, this takes types from this node's current terminals, not the table
        /// defaults. The primitive's address therefore gets whatever type AddressTerminal holds at
        /// the moment of the call.
        /// </summary>
        private void CreateLegacyPrimitive(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator)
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
                terminal.DataType = Terminals[i].DataType;
                terminal.Direction = Terminals[i].Direction;
                terminalAssociator.AssociateTerminalByIdentifier(td.Name, terminal);
            }
        }
        
        
        /// <inheritdoc />
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // String output: the primitive still produces a UInt32 address, and
            // IpAddressToStringPrimitive turns it into text.
            if (_addressOutputType == AddressOutputType.String)
            {
                // Set to UInt32 only for the call below, so the primitive's address output is
                // UInt32. It is reset to String straight after so the node keeps its propagated
                // type.
                AddressTerminal.DataType = PFTypes.UInt32;
            
                // Create a legacy prim connected to the original terminals
                CreateLegacyPrimitive(diagram, terminalAssociator);
            
                // Link the address terminal through an IP address node
                AddressTerminal.DataType = PFTypes.String;
                
                // The first associated terminal is the primitive's UInt32 address output. It is
                // held in outputTerminal before the list is cleared, because it must still feed
                // the converter.
                var outputTerminals = terminalAssociator.GetAssociatedTerminalsByIdentifier(AddressTerminal.Name);
                var outputTerminal = outputTerminals.First();
                outputTerminals.Clear();
                
                var ipAddressToString = IpAddressToStringPrimitive.Create(diagram);
                // A constant true drives IsDotNotationTerminal on every string-output read.
                WiringHelpers.WireTogether(
                    Constant.Create(diagram, true, PFTypes.Boolean).OutputTerminal,
                    ipAddressToString.IsDotNotationTerminal);
                
                // The node's address name now resolves to the converter's string output in place
                // of the primitive's UInt32 one.
                terminalAssociator.AssociateTerminalByIdentifier(AddressTerminal.Name, ipAddressToString.GetTerminalByName(ipAddressToString.NameTerminal.Name));
                WiringHelpers.WireTogether(ipAddressToString.GetTerminalByName(ipAddressToString.NetAddressTerminal.Name), outputTerminal);
            }
            else
            {
                // UInt32 output: the primitive's address maps directly, with no converter.
                CreateLegacyPrimitive(diagram, terminalAssociator);
            }
            
            return AsyncHelpers.CompletedTask;
        }
    }
}
