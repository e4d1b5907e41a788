/*
 * Defines the compile-time node for UDP Read Binary, which is decomposed into a UDP read primitive
 * whose data output is recast as an array of unsigned bytes. A static factory builds the node's
 * nine terminals with their names, directions and types. It also stores an address output type,
 * which later decides both the address terminal's type and how the read primitive is created. Type
 * propagation checks wiring and retypes the address terminal. Decomposition maps the outer
 * terminals onto the primitive and routes data out through a type cast whose type input is a
 * default byte-array constant.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using NationalInstruments.Restricted.DataComms.VI.CommonModel;
using NationalInstruments.Restricted.ExecutionFramework;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    internal class UdpReadBinaryNode : PluginNode
    {
        public const string NodeName = "UDP Read Binary";

        /// <summary>
        /// Output terminal names; these strings are the keys for terminal lookups and for
        /// associations with primitive terminals.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        public const string DataOutTerminalName = "data out";
        public const string ConnectionIdOutTerminalName = "connection ID out";
        public const string PortTerminalName = "port";
        public const string AddressTerminalName = "address";

        /// <summary>
        /// Input terminal names, used as keys in the same way as the output names.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        public const string TimeoutMsTerminalName = "timeout ms";
        public const string MaxSizeTerminalName = "max size";
        public const string ConnectionIdTerminalName = "connection ID";

        /// <summary>
        /// Chooses UInt32 or String for the address output and is passed to the read primitive.
        /// Only the private constructor and the copy constructor set it, so the public
        /// terminal-info constructor leaves it at the enum's default value.
        /// </summary>
        private readonly AddressOutputType _addressOutputType;

        /// <summary>
        /// Create a new UDP Read Binary Node. This node will appear on the block diagram of your VI.
        /// </summary>
        public static UdpReadBinaryNode Create(Diagram diagram, AddressOutputType outputTypeValue)
        {
            // Builds five outputs and four inputs. The address output starts as UInt32 here, and
            // DoTypePropagationAsync may change it to String.
            IList<CommonPluginNodeTerminalInfo> terminalInfoList = new List<CommonPluginNodeTerminalInfo>();
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.ErrorOutTerminalName, Direction = Direction.Output, DataType = PFTypes.Error });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.DataOutTerminalName, Direction = Direction.Output, DataType = PFTypes.UInt8Array1D });
            // Connection ID in and out share the UDP connection refnum type, so the reference
            // passes through unchanged in type.
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.ConnectionIdOutTerminalName, Direction = Direction.Output, DataType = UdpNetworkConnectionRefnum });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.PortTerminalName, Direction = Direction.Output, DataType = PFTypes.UInt16 });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.AddressTerminalName, Direction = Direction.Output, DataType = PFTypes.UInt32 });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.ErrorInTerminalName, Direction = Direction.Input, DataType = PFTypes.Error });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.TimeoutMsTerminalName, Direction = Direction.Input, DataType = PFTypes.Int32 });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.MaxSizeTerminalName, Direction = Direction.Input, DataType = PFTypes.Int32 });
            terminalInfoList.Add(new CommonPluginNodeTerminalInfo() { Name = UdpReadBinaryNode.ConnectionIdTerminalName, Direction = Direction.Input, DataType = UdpNetworkConnectionRefnum });
            // The terminal order in this list is the order handed to the node's terminal info.
            PluginNodeTerminalInfo terminalInfo = new PluginNodeTerminalInfo(terminalInfoList);

            return new UdpReadBinaryNode(diagram, terminalInfo, outputTypeValue); ;
        }

        /// <summary>
        /// Private: outside code reaches it through the two static Create methods.
        /// </summary>
        private UdpReadBinaryNode(Diagram diagram, PluginNodeTerminalInfo terminalInfo, AddressOutputType outputTypeValue) : base(diagram, terminalInfo)
        {
            _addressOutputType = outputTypeValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpReadBinaryNode"/> class.
        /// </summary>
        /// <param name="parentNode">The node that owns this node.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> for this node.</param>
        public UdpReadBinaryNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpReadBinaryNode"/> class.
        /// </summary>
        /// <param name="parentNode">The node that owns this node.</param>
        /// <param name="nodeToCopy">The node being copied.</param>
        /// <param name="nodeCopyInfo">The <see cref="NodeCopyInfo"/> for the copy operation.</param>
        public UdpReadBinaryNode(Node parentNode, UdpReadBinaryNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            // The copy keeps the address output type, so it retypes its address terminal and
            // decomposes to the same primitive as the original.
            _addressOutputType = nodeToCopy._addressOutputType;
        }

        /// <summary>
        /// Create a copy of this node
        /// </summary>
        /// <param name="newParentNode">The parent node that will own the new copy.</param>
        /// <param name="copyInfo">The node copy info</param>
        /// <returns>A copy of the node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Goes through the copy constructor so the address output type is preserved.
            return new UdpReadBinaryNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Unlike the other Create, the caller supplies the terminal info, which must use this
        /// class's terminal names for lookups to succeed.
        /// </summary>
        public static UdpReadBinaryNode Create(Diagram diagram, PluginNodeTerminalInfo terminalInfo, AddressOutputType outputTypeValue)
        {
            return new UdpReadBinaryNode(diagram, terminalInfo, outputTypeValue);
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The address output type is passed on so that the primitive's address output agrees
            // with the type set during type propagation.
            UdpReadNode udpReadPrimitive = UdpReadNode.Create(diagram, _addressOutputType);

            TypeCastPrimitive typeCastPrimitive = TypeCastPrimitive.Create(diagram);

            // Inputs map one to one onto the read primitive.
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdTerminalName, udpReadPrimitive.ConnectionIDTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(MaxSizeTerminalName, udpReadPrimitive.MaxSizeTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutMsTerminalName, udpReadPrimitive.TimeoutMsTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, udpReadPrimitive.ErrorInTerminal);

            // Address, port and connection ID out come straight from the primitive; data out does
            // not.
            terminalAssociator.AssociateTerminalByIdentifier(AddressTerminalName, udpReadPrimitive.AddressTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(PortTerminalName, udpReadPrimitive.PortTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdOutTerminalName, udpReadPrimitive.ConnectionIDOutTerminal);

            // Hardcode the Data Out Terminal to Array of U8
            var typeInputTerminal = typeCastPrimitive.TypeTerminal;
            // Only the constant's type matters: on the cast's type input it makes the cast output
            // UInt8Array1D, whatever type the primitive's data output has.
            var u8ArrayDefaultValueConstant = Constant.CreateConstantWithDefaultValue(diagram, PFTypes.UInt8Array1D);
            WiringHelpers.WireTogether(u8ArrayDefaultValueConstant.OutputTerminal, typeInputTerminal);
            // The primitive's data goes into the cast, and the outer data out is taken from the
            // cast result rather than from the primitive itself.
            WiringHelpers.WireTogether(udpReadPrimitive.DataOutTerminal, typeCastPrimitive.XTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(DataOutTerminalName, typeCastPrimitive.TypecastTerminal);

            // Error out is taken directly from the primitive, so errors from the read pass through
            // unchanged.
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, udpReadPrimitive.ErrorOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Only connection ID is required; max size, timeout and error in are checked only as
            // recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(ConnectionIdTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(MaxSizeTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(TimeoutMsTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(ErrorInTerminalName));

            var addressTerminal = GetTerminalByName(AddressTerminalName);
            // Any address output type other than UInt32 yields String, whatever type the terminal
            // info first declared.
            addressTerminal.DataType = _addressOutputType == AddressOutputType.UInt32 ? PFTypes.UInt32 : PFTypes.String;
            
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Early decomposition is returned for every target, and targetInfo is not consulted.
            return DecomposeStrategy.Early;
        }
    }
}
