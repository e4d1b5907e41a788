using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using static NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;
using NationalInstruments.Restricted.DataComms.DataTypes;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Variant of UDP Write that takes the data as a byte array. It decomposes into a UdpWriteNode,
    /// with a type cast turning the bytes into the string that node sends.
    /// </summary>
    internal class UdpWriteBinaryNode : PluginNode
    {
        public UdpWriteBinaryNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
        : base(parentNode, terminalInfo)
        {}

        #region Private state.

        /// <summary>
        /// The name of the UDP Write Binary node.
        /// </summary>
        public const string NodeName = "UDP Write Binary";
        /// <summary>
        /// Node error out terminal name
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// Node connection ID out terminal name
        /// </summary>
        public const string ConnectionIdOutTerminalName = "connection ID out";
        /// <summary>
        /// Node port or service name terminal name
        /// </summary>
        public const string PortOrServiceTerminalName = "port or service name";
        /// <summary>
        /// Node address terminal name
        /// </summary>
        public const string AddressTerminalName = "address";
        /// <summary>
        /// Node error in terminal name
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// Node timeout ms terminal name
        /// </summary>
        public const string TimeoutMsTerminalName = "timeout ms";
        /// <summary>
        /// Node data in terminal name
        /// </summary>
        public const string DataInTerminalName = "data in";
        /// <summary>
        /// Node connection ID terminal name
        /// </summary>
        public const string ConnectionIdTerminalName = "connection ID";

        /// <summary>
        /// Creates a new UDP Write Binary Node
        /// </summary>
        /// <param name="diagram">The block diagram to parent the node.</param>
        /// <returns>new node</returns>
        public static UdpWriteBinaryNode Create(Diagram diagram)
        {
            // The terminal list mirrors UdpWriteNode's table except for data in, which is
            // UInt8Array1D instead of String. This node looks its terminals up by name, so each
            // name must match its constant above.
            var terminalInfo = new List<NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo>();
            terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = ErrorOutTerminalName,
                Direction = Direction.Right,
                DataType = PFTypes.Error
            });
            terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = ConnectionIdOutTerminalName,
                Direction = Direction.Right,
                DataType = UdpNetworkConnectionRefnum
            });
            terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = PortOrServiceTerminalName,
                Direction = Direction.Left,
                DataType = PFTypes.UInt16,
            });
            terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = AddressTerminalName,
                Direction = Direction.Left,
                DataType = PFTypes.UInt32,
            });
            terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = ErrorInTerminalName,
                Direction = Direction.Left,
                DataType = PFTypes.Error,
            });
            terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = TimeoutMsTerminalName,
                Direction = Direction.Left,
                DataType = PFTypes.Int32,
            });
            terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = DataInTerminalName,
                Direction = Direction.Left,
                DataType = PFTypes.UInt8Array1D,
            });
            terminalInfo.Add(new NationalInstruments.CommonModel.CommonPluginNodeTerminalInfo
            {
                Name = ConnectionIdTerminalName,
                Direction = Direction.Left,
                DataType = UdpNetworkConnectionRefnum
            });

            return new UdpWriteBinaryNode(diagram, new PluginNodeTerminalInfo(terminalInfo));
        }

        /// <summary>
        /// Copies the node into a new node parented by the given diagram.
        /// </summary>
        /// <param name="parentNode">The new parent diagram.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Additional model graph meta-data (Required by DfirObjectGraph).</param>
        public UdpWriteBinaryNode(Node parentNode, UdpWriteBinaryNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copy this node into the specified parent.
        /// </summary>
        /// <param name="newParentNode">The parent node to put the node in.</param>
        /// <param name="copyInfo">The copy information.</param>
        /// <returns>The newly copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new UdpWriteBinaryNode(newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>
        /// Decompose the node.
        /// </summary>
        /// <param name="diagram">Diagram to decompose into.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">The target info.</param>
        /// <param name="cancellationToken">A token used to signal cancellation.</param>
        /// <returns></returns>
        public override System.Threading.Tasks.Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The settled address and port types are copied onto the inner node.
            // UdpWriteNode.DecomposeAsync reads the address type to choose the string-to-IP path
            // and the port type to configure its primitive, so both follow this node's propagation
            // rather than the table defaults.
            var udpWriteNode = UdpWriteNode.Create(diagram);
            udpWriteNode.AddressTerminal.DataType = GetTerminalByName(AddressTerminalName).DataType;
            udpWriteNode.PortOrServiceNameTerminal.DataType = GetTerminalByName(PortOrServiceTerminalName).DataType;

            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdTerminalName, udpWriteNode.ConnectionIDTerminal);
            // Cast binary data in to a string for the UDP Write node
            if (GetTerminalByName(DataInTerminalName).IsConnected)
            {
                // The cast is only built when data in is wired. Otherwise the inner node's data in
                // terminal stays unwired.
                var typecastNode = TypeCastPrimitive.Create(diagram);
                // Use a string constant as the type for the typecast node
                WiringHelpers.WireTogether(Constant.CreateConstantWithDefaultValue(diagram, PFTypes.String).OutputTerminal, typecastNode.TypeTerminal);

                // Associate block diagram data in terminal with typecast x terminal
                terminalAssociator.AssociateTerminalByIdentifier(DataInTerminalName, typecastNode.XTerminal);

                // The cast output carries the same bytes, typed as String, into the inner node's
                // data in.
                WiringHelpers.WireTogether(typecastNode.TypecastTerminal, udpWriteNode.DataInTerminal);
            }

            // The remaining terminals map one to one, by name, onto the inner node.
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutMsTerminalName, udpWriteNode.TimeoutMsTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, udpWriteNode.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(AddressTerminalName, udpWriteNode.AddressTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(PortOrServiceTerminalName, udpWriteNode.PortOrServiceNameTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdOutTerminalName, udpWriteNode.ConnectionIDOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, udpWriteNode.ErrorOutTerminal);

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Run type propagation on the given node.
        /// </summary>
        /// <param name="node">Node being type propagated.</param>
        /// <param name="typePropagationAccessor">Type propagation accessor.</param>
        /// <param name="cancellationToken">A token used to signal cancellation.</param>
        /// <returns></returns>
        public override System.Threading.Tasks.Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Connection ID, address and port must be wired. Data in, timeout and error in are
            // only recommended, and the outputs are not checked.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(ConnectionIdTerminalName));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(AddressTerminalName));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(PortOrServiceTerminalName));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(DataInTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(TimeoutMsTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(ErrorInTerminalName));

            var addressTerminal = GetTerminalByName(AddressTerminalName);
            SemanticAnalysisTools.PullInputType(addressTerminal);
            // This uses the same rule as UdpWriteNode: numeric becomes UInt32 and anything else
            // becomes String. DecomposeAsync copies the result onto the inner node.
            addressTerminal.DataType = addressTerminal.DataType.IsNumeric() ? PFTypes.UInt32 : PFTypes.String;

            var portOrServiceTerminal = GetTerminalByName(PortOrServiceTerminalName);
            SemanticAnalysisTools.PullInputType(portOrServiceTerminal);
            // A numeric port becomes UInt16, and anything else is a String service name.
            portOrServiceTerminal.DataType = portOrServiceTerminal.DataType.IsNumeric() ? PFTypes.UInt16 : PFTypes.String;

            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determine when the node should decompose.
        /// </summary>
        /// <param name="targetInfo">The target information.</param>
        /// <returns>Determines when the node should be decomposed.</returns>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.IfTargetHasNativeMocPath;
        }
    }
}
