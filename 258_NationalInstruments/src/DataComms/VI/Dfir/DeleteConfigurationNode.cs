using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using NationalInstruments.Core;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Represents the Delete Configuration Node on the block diagram.
    /// </summary>
    public class DeleteConfigurationNode : DataCommsCoreBaseNode
    {
        private readonly int _refInTerminalIndex;

        /// <summary>
        /// Creates (and initializes) a new <see cref="DeleteConfigurationNode"/>
        /// </summary>
        /// <param name="parent">
        /// The parent Dfir node for <see cref="DeleteConfigurationNode"/>.
        /// </param>
        public DeleteConfigurationNode(Node parent)
            : base(parent)
        {
            // Only the terminal index is stored. ReferenceInTerminal looks the terminal up in
            // Terminals on each access.
            var refInTerminal = CreateTerminal(ReferenceInTerminalName, Direction.Input, DataCommsRefnumTypes.MakeConfiguration(DefaultDataType));
            _refInTerminalIndex = refInTerminal.Index;
        }

        /// <summary>
        /// Used for cloning.
        /// </summary>
        /// <param name="parentNode">
        /// The new parent.
        /// </param>
        /// <param name="nodeToCopy">
        /// The node to copy.
        /// </param>
        /// <param name="nodeCopyInfo">
        /// Information used while copying the node.
        /// </param>
        public DeleteConfigurationNode(
            Node parentNode,
            DeleteConfigurationNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
            _refInTerminalIndex = nodeToCopy._refInTerminalIndex;
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DeleteConfigurationNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a new node in the graph.
        /// </summary>
        /// <param name="diagram">
        /// The destination diagram.
        /// </param>
        /// <returns>
        /// A new node with its parent set to the diagram.
        /// </returns>
        public static DeleteConfigurationNode Create(Diagram diagram)
        {
            return new DeleteConfigurationNode(diagram);
        }

        /// <summary>
        /// Gets reference in terminal.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            get { return Terminals[_refInTerminalIndex]; }
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The cast throws InvalidCastException when propagation is called with a node of
            // another type.
            var deleteConfigurationNode = (DeleteConfigurationNode)node;

            // Checks the connection before pulling the type, so an unconnected input is reported
            // rather than typed silently.
            SemanticAnalysisTools.TestRequiredTerminalConnected(deleteConfigurationNode.ReferenceInTerminal);
            SemanticAnalysisTools.PullInputType(deleteConfigurationNode.ReferenceInTerminal);

            var referenceInputType = deleteConfigurationNode.ReferenceInTerminal.DataType;

            // If the input is not connected or not a valid input use the default type
            if (!referenceInputType.IsConfigurationInterface())
            {
                referenceInputType = DataCommsRefnumTypes.MakeConfiguration(DefaultDataType);
            }

            deleteConfigurationNode.ReferenceInTerminal.DataType = referenceInputType;

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Relies on type propagation having set ReferenceInTerminal.DataType, because the
            // primitive is created with that type.
            var primitiveNode = DeleteConfigurationPrimitiveWrapper.Create(diagram, ReferenceInTerminal.DataType);
            // An unconnected error input is wired to a constant holding the default value, so the
            // primitive always receives an error input.
            terminalAssociator.AssociateOrWireConstantWithDefaultValue(
                GetTerminalByName(ErrorInTerminalName),
                primitiveNode.ErrorInTerminal,
                diagram);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, primitiveNode.ReferenceInTerminal);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, primitiveNode.ErrorOutTerminal);
            return AsyncHelpers.CompletedTask;
        }
    }
}
