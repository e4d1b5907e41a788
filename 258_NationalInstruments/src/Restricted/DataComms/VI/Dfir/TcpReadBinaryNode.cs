using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.DataTypes;

using EnumTypes = NationalInstruments.Restricted.DataComms.DataTypes.TcpUdp;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Plug-in node for binary TCP reads. It lowers to the general TCP read primitive, restricts
    /// its mode values and typecasts the data to a byte array.
    /// </summary>
    internal class TcpReadBinaryNode : PluginNode
    {
        #region Constants

        /// <summary>"TCP Read Binary" Node Name</summary>
        public const string NodeName = "TCP Read Binary";

        /// <summary>"error out" Terminal Name</summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>"data out" Terminal Name</summary>
        public const string DataOutTerminalName = "data out";

        /// <summary>"connection ID out" Terminal Name</summary>
        public const string ConnectionIdOutTerminalName = "connection ID out";

        /// <summary>"mode" Terminal Name</summary>
        public const string ModeTerminalName = "mode";

        /// <summary>"error in" Terminal Name</summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>"timeout ms" Terminal Name</summary>
        public const string TimeoutMsTerminalName = "timeout ms";

        /// <summary>"bytes to read" Terminal Name</summary>
        public const string BytesToReadTerminalName = "bytes to read";

        /// <summary>"connection ID" Terminal Name</summary>
        public const string ConnectionIdTerminalName = "connection ID";

        #endregion

        /// <summary>
        /// Constructor for node.
        /// </summary>
        /// <param name="parentNode">The new parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public TcpReadBinaryNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="parentNode">The new parent node.</param>
        /// <param name="nodeToCopy">The original node.</param>
        /// <param name="nodeCopyInfo">The copy information.</param>
        public TcpReadBinaryNode(Node parentNode, TcpReadBinaryNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent node.</param>
        /// <param name="copyInfo">Copy information passed from above.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TcpReadBinaryNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decomposes this node into primitives.
        /// </summary>
        /// <param name="diagram">Diagram to which decomposed primitives are added.</param>
        /// <param name="terminalAssociator">Terminal associator for associating node terminal to primitive terminals.</param>
        /// <param name="targetInfo">Holds target specific information used for decomposition.</param>
        /// <param name="cancellationToken">Cancellation Token for the compile.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // A single read primitive carries all the node's inputs and outputs. Only mode and
            // data out pass through extra operations.
            TcpReadPrimitive tcpReadPrimitive = TcpReadPrimitive.Create(diagram);

            // TcpRead has a mode input which defaults to 0 - binary/string
            // If the mode input is wired, we need to represent the removal of the refnum/binary option from our node by falsifying the TRUE input of the primitive if mode < 2.
            // If it is not wired, we will just set the type correctly.
            TypeCastPrimitive typeCastPrim = TypeCastPrimitive.Create(diagram);
            // The primitive's mode uses the full read mode enum. The node's mode input is compared
            // as the binary mode enum, as the constant below shows.
            tcpReadPrimitive.ModeTerminal.DataType = EnumTypes.TcpReadModeEnum;

            // The mode-mapping operations are built only when mode is wired. Otherwise the
            // primitive's mode terminal only has its type set.
            if (GetTerminalByName(ModeTerminalName).IsConnected)
            {
                SelectPrimitive selectPrimitive = SelectPrimitive.Create(diagram);
                IsLessPrimitive isLessPrimitive = IsLessPrimitive.Create(diagram);
                // Typed as the binary mode enum, so the comparison is between like types.
                Constant twoConstant = Constant.Create(diagram, (ushort)2, EnumTypes.TcpReadBinaryModeEnum);
                // The value used in place of the wired mode, typed as the full read mode enum the
                // primitive expects.
                Constant threeConstant = Constant.Create(diagram, (ushort)3, EnumTypes.TcpReadModeEnum);

                // Mode feeds both the comparison and the select's true input. A mode below 2
                // passes through unchanged, and any other value becomes 3. For example, mode 1
                // stays 1, while mode 2 becomes 3.
                terminalAssociator.AssociateTerminalByIdentifier(ModeTerminalName, isLessPrimitive.XTerminal);
                terminalAssociator.AssociateTerminalByIdentifier(ModeTerminalName, selectPrimitive.TTerminal);
                WiringHelpers.WireTogether(twoConstant.OutputTerminal, isLessPrimitive.YTerminal);
                WiringHelpers.WireTogether(threeConstant.OutputTerminal, selectPrimitive.FTerminal);
                WiringHelpers.WireTogether(isLessPrimitive.IsXLessThanYTerminal, selectPrimitive.STerminal);
                WiringHelpers.WireTogether(selectPrimitive.SelectTrueOrFalseTerminal, tcpReadPrimitive.ModeTerminal);

            }

            // Associate Input terminals with the primitive's terminals
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdTerminalName, tcpReadPrimitive.ConnectionIDTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(BytesToReadTerminalName, tcpReadPrimitive.BytesToReadTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutMsTerminalName, tcpReadPrimitive.TimeoutMsTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, tcpReadPrimitive.ErrorInTerminal);

            // Associate Output terminals with the primitive's terminals
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdOutTerminalName, tcpReadPrimitive.ConnectionIDOutTerminal);

            // The default-valued UInt8 array constant only supplies the target type, so data out
            // always leaves as a byte array.
            WiringHelpers.WireTogether(Constant.CreateConstantWithDefaultValue(diagram, PFTypes.UInt8Array1D).OutputTerminal, typeCastPrim.TypeTerminal);
            // The primitive's raw data goes through the typecast rather than straight to the
            // node's data out.
            WiringHelpers.WireTogether(tcpReadPrimitive.DataOutTerminal, typeCastPrim.XTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(DataOutTerminalName, typeCastPrim.TypecastTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, tcpReadPrimitive.ErrorOutTerminal);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Does the type propagation for this node.
        /// </summary>
        /// <param name="node">The node to do type propagation on.</param>
        /// <param name="typePropagationAccessor">ITypePropagationAccessor given from the TypePropagation algorithm</param>
        /// <param name="cancellationToken">Cancellation Token for the compile.</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Connection ID and bytes to read are required. Timeout, error in and mode are only
            // recommended. This method makes connection checks only and sets no terminal types.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName(ConnectionIdTerminalName));
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName(BytesToReadTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(TimeoutMsTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(ErrorInTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(ModeTerminalName));

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determines if and when this node will decompose.
        /// </summary>
        /// <param name="targetInfo">Holds target specific information used for decomposition.</param>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always decomposed exhaustively into the read primitive and its helper operations.
            return DecomposeStrategy.DecomposeExhaustively;
        }
    }
}
