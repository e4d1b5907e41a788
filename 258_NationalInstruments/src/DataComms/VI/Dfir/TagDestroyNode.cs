using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Compiler;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataComms.DataTypes;

using ContextHelpResource = NationalInstruments.Restricted.DataComms.Resources.ContextHelp_resources;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.Dfir.Direction;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Takes a tag reference and an error in, and yields only an error out. It decomposes into a
    /// single delete-endpoint step.
    /// </summary>
    public class TagDestroyNode : TagBaseNode
    {
        /// <summary>
        /// Create a TagDestroyNode.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="dependencies">A collection of <see cref="DfirDependency"/> that has type and parameters to instantiate.</param>
        /// <returns>The Destroy node.</returns>
        public static TagDestroyNode Create(Node parentDiagram, IEnumerable<DfirDependency> dependencies)
        {
            // There is no reference output, so the reference cannot be wired on past this node.
            IList<CommonPluginNodeTerminalInfo> terminalList = new List<CommonPluginNodeTerminalInfo>();

            // Add Reference In Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTerminalName,
                Direction = Direction.Input,
                DataType = TagReferenceGenericDataType
            });

            // Add Error In Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Error
            });

            // Add Error Out Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Error
            });

            return new TagDestroyNode(parentDiagram, new PluginNodeTerminalInfo(terminalList), dependencies);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagDestroyNode"/> class.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="dependencies">A collection of <see cref="DfirDependency"/></param>
        public TagDestroyNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagDestroyNode"/> class for cut/paste or new version.
        /// </summary>
        /// <param name="parentNode">The parent diagram</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>.
        public TagDestroyNode(
            Node parentNode,
            TagDestroyNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a new node by copying this node.
        /// </summary>
        /// <param name="newParentNode">The new parent.</param>
        /// <param name="copyInfo">Information about where the node is being copied.</param>
        /// <returns>A copy of this node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TagDestroyNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decompose a node, expanding it to a fully primitive diagram. Connection terminalAssociator with decompose wire branches
        /// that were passed in.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        /// <param name="terminalAssociator">terminalAssociator to use to move connections from original expandable nodes to decomposition result.</param>
        /// <param name="targetInfo">The target info.</param>
        /// <param name="cancellationToken">A compile cancellation token.</param>
        /// <returns>Returns an asynchronous task.</returns>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The delete step is given this node's propagated reference type. The wire feeding
            // this node's reference input is then moved onto it.
            var deleteEndpointNode = DeleteEndpointNode.Create(diagram);
            var onlineRefInput = GetTerminalByName(TagBaseNode.ReferenceInTerminalName);
            deleteEndpointNode.RefIn.DataType = onlineRefInput.DataType;
            terminalAssociator.AssociateTerminalByIdentifier(TagBaseNode.ReferenceInTerminalName, deleteEndpointNode.RefIn);

            // Report errors from script.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, deleteEndpointNode.ErrorIn, deleteEndpointNode.ErrorOut, ContextHelpResource.TagDestroy_Name);

            // All decomposition work is done synchronously, so a completed task is returned.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Update the output types of this node based on the input types.
        /// </summary>
        /// <param name="node">The node whose types will be propagated.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor</param>
        /// <param name="cancellationToken">A compile cancellation token.</param>
        /// <returns>A task that represents the TypePropagation.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Throws InvalidCastException if the node is not a TagDestroyNode.
            var destroyNode = (TagDestroyNode)node;

            var refIn = destroyNode.ReferenceInTerminal;

            // The reference input is required. After the check the upstream type is pulled in.
            refIn.TestRequiredTerminalConnected();
            refIn.PullInputType();

            // Any upstream type that is not a tag endpoint is replaced with the generic tag
            // reference. Decomposition then always copies an endpoint type onto the delete step.
            if (!refIn.DataType.IsTagEndpoint())
            {
                refIn.DataType = TagReferenceGenericDataType;
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
