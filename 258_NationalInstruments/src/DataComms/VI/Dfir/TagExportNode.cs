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
using NationalInstruments.Restricted.DataComms.VI.Dfir;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.Dfir.Direction;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.DataComms.VI.Dfir
{
    /// <summary>
    /// Publishes a tag reference under a name and passes the reference through with the same type.
    /// It decomposes into a single publish-endpoint step.
    /// </summary>
    public class TagExportNode : TagBaseNode
    {
        /// <summary>
        /// The name terminal name.
        /// </summary>
        public const string NameTerminalName = "Name";

        /// <summary>
        /// The scope terminal name.
        /// </summary>
        public const string ScopeTerminalName = "Scope";

        /// <summary>
        /// The allowRemoteWrites terminal name.
        /// </summary>
        public const string AllowRemoteWritesTerminalName = "arw";

        /// <summary>
        /// The tag name input terminal.
        /// </summary>
        public Terminal NameTerminal { get { return GetTerminalByName(NameTerminalName); } }

        /// <summary>
        /// The scope input terminal.
        /// </summary>
        public Terminal ScopeTerminal { get { return GetTerminalByName(ScopeTerminalName); } }

        /// <summary>
        /// The allow remote writes terminal.
        /// </summary>
        public Terminal AllowRemoteWritesTerminal { get { return GetTerminalByName(AllowRemoteWritesTerminalName); } }

        /// <summary>
        /// Create a TagExportNode.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="dependencies">A collection of <see cref="DfirDependency"/> that has type and parameters to instantiate.</param>
        /// <returns>The Export node.</returns>
        public static TagExportNode Create(Node parentDiagram, IEnumerable<DfirDependency> dependencies)
        {
            // The scope terminal exists only when node-level code readiness is allowed. The same
            // check guards scope in decomposition and type propagation, and it must agree with
            // this one. Otherwise those steps look up a terminal the node does not have.
            IList<CommonPluginNodeTerminalInfo> terminalList = new List<CommonPluginNodeTerminalInfo>();

            // Add reference In Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceInTerminalName,
                Direction = Direction.Input,
                DataType = TagReferenceGenericDataType
            });

            // Add name In Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = NameTerminalName,
                Direction = Direction.Input,
                DataType = PFTypes.String
            });

            // Add scope In Terminal.
            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Node))
            {
                // Declared as UInt16 here, but type propagation replaces it with the scope type
                // for the parent diagram.
                terminalList.Add(new CommonPluginNodeTerminalInfo
                {
                    Name = ScopeTerminalName,
                    Direction = Direction.Input,
                    DataType = PFTypes.UInt16
                });
            }

            // Add allow remote writes In Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = AllowRemoteWritesTerminalName,
                Direction = Direction.Input,
                DataType = PFTypes.Boolean
            });

            // Add Error In Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorInTermName,
                Direction = Direction.Input,
                DataType = PFTypes.Error
            });

            // Add Reference Out Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ReferenceOutTerminalName,
                Direction = Direction.Output,
                DataType = TagReferenceGenericDataType
            });

            // Add Error Out Terminal.
            terminalList.Add(new CommonPluginNodeTerminalInfo
            {
                Name = ErrorOutTermName,
                Direction = Direction.Output,
                DataType = PFTypes.Error
            });

            return new TagExportNode(parentDiagram, new PluginNodeTerminalInfo(terminalList), dependencies);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagExportNode"/> class. .
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        /// <param name="dependencies">A collection of <see cref="DfirDependency"/></param>
        public TagExportNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TagExportNode"/> class for cut/paste or new version.
        /// </summary>
        /// <param name="parentNode">The parent diagram</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>.
        public TagExportNode(
            Node parentNode,
            TagExportNode nodeToCopy,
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
            return new TagExportNode(newParentNode, this, copyInfo);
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
            // Both reference terminals of the publish step take the input's type unchanged.
            var decomposeNode = PublishEndpointNode.Create(diagram);

            // We don't want to resolve the type information if it can be resolved at compile-time,
            // therefore, just setup the DataType here and let compile do its job at compile-time.
            decomposeNode.RefIn.DataType = decomposeNode.RefOut.DataType = this.GetTerminalByName(ReferenceInTerminalName).DataType;
            // Reference in and out both map onto the publish step, so the reference flows through
            // it.
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceInTerminalName, decomposeNode.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(ReferenceOutTerminalName, decomposeNode.RefOut);

            // The name is moved with no default; type propagation requires it to be wired.
            terminalAssociator.AssociateTerminalByIdentifier(NameTerminalName, decomposeNode.NameTerm);

            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Node))
            {
                // An unwired scope gets the constant 0; a wired scope keeps its wire.
                terminalAssociator.AssociateOrWireConstantWithValue(this.GetTerminalByName(ScopeTerminalName), decomposeNode.ScopeTerm, (ushort)0, diagram);
            }
            else
            {
                // Without a scope terminal, the publish step still needs a scope, so 0 is always
                // wired.
                WiringHelpers.WireTogether(Constant.Create(diagram, (ushort)0).OutputTerminal, decomposeNode.ScopeTerm, SourceModelIdSource.GenerateNextSourceModelId);
            }

            // An unwired allow-remote-writes input defaults to false.
            terminalAssociator.AssociateOrWireConstantWithValue(this.GetTerminalByName(AllowRemoteWritesTerminalName), decomposeNode.AllowRemoteWritesTerm, false, diagram);

            // Report errors from script.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, decomposeNode.ErrorIn, decomposeNode.ErrorOut, ContextHelpResource.TagExport_Name);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Update the output types of this node based on the input types.
        /// </summary>
        /// <param name="node">The node whose types will be propagated.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor</param>
        /// <param name="cancellationToken">A compile cancellation token.</param>
        /// <returns>A task that represents the TypePropagation.</returns>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Throws InvalidCastException if the node is not a TagExportNode.
            var exportNode = (TagExportNode)node;

            var refInTerm = ((Node)exportNode).GetTerminalByName(ReferenceInTerminalName);
            var refOutTerm = ((Node)exportNode).GetTerminalByName(ReferenceOutTerminalName);
            var tagNameInTerm = ((Node)exportNode).GetTerminalByName(NameTerminalName);

            // Reference in and name are required. Scope and allow remote writes are only
            // recommended, since decomposition supplies defaults for them.
            refInTerm.TestRequiredTerminalConnected();
            refInTerm.PullInputType();

            tagNameInTerm.TestRequiredTerminalConnected();

            exportNode.AllowRemoteWritesTerminal.TestRecommendedTerminalConnected();

            if (CodeReadinessSupport.AllowReadiness(CodeReadiness.Node))
            {
                var scopeInTerm = ((Node)exportNode).GetTerminalByName(ScopeTerminalName);
                scopeInTerm.TestRecommendedTerminalConnected();
                // The scope type depends on the parent diagram and is fetched asynchronously. This
                // is the only reason this method is async.
                scopeInTerm.DataType = await DataTypesUtilities.GetScopeDataTypeAsync(node.ParentDiagram);
            }

            // A non-endpoint input type is replaced by the generic tag reference. The output
            // always gets the same type as the input.
            var referenceType = refInTerm.DataType;
            if (!referenceType.IsTagEndpoint())
            {
                referenceType = TagReferenceGenericDataType;
                refInTerm.DataType = referenceType;
            }
            refOutTerm.DataType = referenceType;
        }
    }
}
