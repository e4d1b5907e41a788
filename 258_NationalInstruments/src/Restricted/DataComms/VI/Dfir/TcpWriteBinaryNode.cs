/*
 * Defines the compile-time node for TCP Write Binary, which is replaced by a TCP write primitive
 * when it is decomposed. During type propagation it only checks which terminals are wired, and it
 * sets no terminal types. During decomposition it creates the primitive and maps each outer
 * terminal name onto a primitive terminal through the associator. When data in is wired, the value
 * first passes through a type cast whose type input is a default string constant, so the primitive
 * receives a string. The terminal name constants are the keys that tie both phases to the node's
 * terminals.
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
    internal class TcpWriteBinaryNode : PluginNode
    {
        public const string NodeName = "TCP Write Binary";

        /// <summary>
        /// Output terminal names. Each must match a terminal in the node's terminal info, because
        /// lookups and associations both go by these strings.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        public const string BytesWrittenTerminalName = "bytes written";
        public const string ConnectionIdOutTerminalName = "connection ID out";

        /// <summary>
        /// Input terminal names, used as keys in the same way as the output names.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        public const string TimeoutMsTerminalName = "timeout ms";
        public const string DataInTerminalName = "data in";
        public const string ConnectionIdTerminalName = "connection ID";

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpWriteBinaryNode"/> class.
        /// </summary>
        /// <param name="parentNode">The node that owns this node.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> for this node.</param>
        public TcpWriteBinaryNode(Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TcpWriteBinaryNode"/> class.
        /// </summary>
        /// <param name="parentNode">The node that owns this node.</param>
        /// <param name="nodeToCopy">The node being copied.</param>
        /// <param name="nodeCopyInfo">The <see cref="NodeCopyInfo"/> for the copy operation.</param>
        public TcpWriteBinaryNode(Node parentNode, TcpWriteBinaryNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a copy of this node
        /// </summary>
        /// <param name="newParentNode">The parent node that will own the new copy.</param>
        /// <param name="copyInfo">The node copy info</param>
        /// <returns>A copy of the node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Goes through the copy constructor, so the copy has this exact type and the same
            // terminals.
            return new TcpWriteBinaryNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The primitive is created in the decomposition diagram, and every outer terminal
            // below is mapped onto one of its terminals.
            var primitive = TcpWritePrimitive.Create(diagram);
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdTerminalName, primitive.ConnectionIDTerminal);

            // When data in is unwired, no cast is built, and the primitive's data input is neither
            // associated nor wired.
            if (GetTerminalByName(DataInTerminalName).IsConnected)
            {
                var typeCastPrimitive = TypeCastPrimitive.Create(diagram);
                var typeInputTerminal = typeCastPrimitive.TypeTerminal;
                // Only the type of this default-valued string constant matters: on the cast's type
                // input it makes the cast produce a string.
                var stringDefaultValueConstant = Constant.CreateConstantWithDefaultValue(diagram, PFTypes.String);
                WiringHelpers.WireTogether(stringDefaultValueConstant.OutputTerminal, typeInputTerminal);

                // The outer data in value feeds the cast's input, and the cast result feeds the
                // primitive, so the bytes reach the write as a string.
                terminalAssociator.AssociateTerminalByIdentifier(DataInTerminalName, typeCastPrimitive.XTerminal);
                WiringHelpers.WireTogether(typeCastPrimitive.TypecastTerminal, primitive.DataInTerminal);
            }

            // The remaining terminals map one to one onto primitive terminals, whether or not they
            // are wired.
            terminalAssociator.AssociateTerminalByIdentifier(TimeoutMsTerminalName, primitive.TimeoutMsTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, primitive.ErrorInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIdOutTerminalName, primitive.ConnectionIDOutTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(BytesWrittenTerminalName, primitive.BytesWrittenTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, primitive.ErrorOutTerminal);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Only connection ID is checked as required; data in, bytes written, timeout and error
            // in are checked only as recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(ConnectionIdTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(DataInTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(BytesWrittenTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(TimeoutMsTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(ErrorInTerminalName));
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
