using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Compiler;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.MocCommon;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Delete Endpoint node - Deletes an Endpoint.
    /// </summary>
    public class DeleteEndpointNode : DataCommsCoreBaseNode
    {
        /// <summary>
        /// Construct a new node
        /// </summary>
        /// <param name="parent">The parent node</param>
        public DeleteEndpointNode(Node parent)
            : base(parent)
        {
            // Only the reference input is created here. It starts as an endpoint of the default
            // data type until propagation adopts the wired type.
            CreateTerminal(ReferenceInTerminalName, Direction.Input, DataCommsRefnumTypes.MakeEndpoint(DefaultDataType));
        }
        /// <summary>
        /// Constructor to copy a node into a new parent.
        /// </summary>
        /// <param name="parentNode">The node that the new copied node will be parented under</param>
        /// <param name="nodeToCopy">The node to be copied</param>
        /// <param name="nodeCopyInfo">Node copy information</param>
        public DeleteEndpointNode(Node parentNode, DeleteEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Copies the node to the given parent node.
        /// </summary>
        /// <param name="newParentNode">The node that the new copied node will be parented under</param>
        /// <param name="copyInfo">Node copy information</param>
        /// <returns>The copied node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DeleteEndpointNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a new node within the given diagram
        /// </summary>
        /// <param name="diagram">The parent diagram</param>
        /// <returns>The newly created delete node</returns>
        public static DeleteEndpointNode Create(Diagram diagram)
        {
            return new DeleteEndpointNode(diagram);
        }

        /// <summary>
        /// Endpoint input terminal
        /// </summary>
        public Terminal RefIn
        {
            // This is looked up by position, not by name, so the reference input must stay the
            // terminal at index 2.
            get { return Terminals[2]; }
        }

        /// <summary>
        /// Propagate dataflow terminal types
        /// </summary>
        /// <param name="node">Node to propagate</param>
        /// <param name="typePropagationAccessor"></param>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var theNode = (DeleteEndpointNode)node;
            SemanticAnalysisTools.TestRequiredTerminalConnected(theNode.RefIn);
            SemanticAnalysisTools.PullInputType(theNode.RefIn);

            // Any wired type that is not an endpoint interface is replaced by the default endpoint
            // type, so the primitive below always gets an endpoint type.
            if (!theNode.RefIn.DataType.IsEndpointInterface())
            {
                theNode.RefIn.DataType = DataCommsRefnumTypes.MakeEndpoint(DefaultDataType);
            }
            
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The primitive takes its type from RefIn, so type propagation must have run before
            // decomposition.
            var deletePrimitive = DeleteEndpointPrimitiveWrapper.Create(diagram, RefIn.DataType);
            
            // Error in
            var errorInTerminal = GetTerminalByName(ErrorInTerminalName);
            // Associates the outer error input, or wires in a default-value constant when nothing
            // is wired, so the primitive always has an error input.
            terminalAssociator.AssociateOrWireConstantWithDefaultValue(errorInTerminal, deletePrimitive.ErrorInTerm, diagram);

            // Create EndpointRef binding
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, deletePrimitive.RefInTerm);

            // Error out
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, deletePrimitive.ErrorOutTerm);

            return AsyncHelpers.CompletedTask;
        }
    }

    /// <summary>
    /// Builder for the Read Endpoint that supports the common code path for Reader and Writer
    /// </summary>
    public abstract class EndpointAccessorBaseNode : DataCommsCoreBaseNode
    {
        /// <summary>
        /// The data terminal name
        /// </summary>
        public const string DataTerminalName = "Data";

        /// <summary>
        /// True if this node is a reader node
        /// </summary>
        public abstract bool IsReader { get; }

        /// <summary>
        /// The Endpoint input terminal
        /// </summary>
        public abstract Terminal RefIn { get; }
        /// <summary>
        /// The Endpoint output terminal
        /// </summary>
        public abstract Terminal RefOut { get; }

        /// <summary>
        /// The data terminal
        /// </summary>
        public abstract Terminal Data { get; }
        /// <summary>
        /// The type of the data terminal
        /// </summary>
        public abstract ValriTor DataType { get; }

        /// <summary>
        /// Construct a new Read Node
        /// </summary>
        /// <param name="parentNode">The parent node</param>
        protected EndpointAccessorBaseNode(Node parentNode)
            : base(parentNode)
        {
        }

        /// <summary>
        /// Node constructor for creating a copy of the node in the new parent node.
        /// </summary>
        /// <param name="parentNode">The node that the new copied node will be parented under</param>
        /// <param name="nodeToCopy">The node to be copied</param>
        /// <param name="nodeCopyInfo">Node copy information</param>
        protected EndpointAccessorBaseNode(Node parentNode, EndpointAccessorBaseNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // we ship on desktop and RT
            if (targetInfo.IsDesktopOrRealtimeCompiler())
            {
                // Only desktop and real-time targets break this node into primitives; every other
                // target keeps it whole.
                return DecomposeStrategy.Always;
            }
            return DecomposeStrategy.Never;
        }
    }
}
