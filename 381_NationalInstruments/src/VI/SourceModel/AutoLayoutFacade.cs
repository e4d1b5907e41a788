using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.AutoLayout;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel.Panels;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The facade factory for the VI model
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDiagramAutoLayoutFacade))]
    [BindsToModelDefinitionType(VirtualInstrumentModelDefinition.ModelDefinitionTypeName)]
    public class VIModelAutoLayoutFacadeFactory : EnvoyServiceFactory, IAutoLayoutFacadeFactory
    {
        /// <summary>
        /// Creates the instance of the VI model facade.
        /// </summary>
        /// <returns>An instance of type VIModelAutoLayoutFacade.</returns>
        protected override EnvoyService CreateService()
        {
            // If CreateFacade ever returned a type that is not an EnvoyService, this would return
            // null instead of throwing.
            return CreateFacade() as EnvoyService;
        }

        /// <summary>
        /// Creates an instance of VIModelAutoLayoutFacade.
        /// </summary>
        /// <returns>An instance of type <see cref="IDiagramAutoLayoutFacade"/>.</returns>
        public IDiagramAutoLayoutFacade CreateFacade()
        {
            return new VIModelAutoLayoutFacade();
        }
    }

    /// <summary>
    /// Facade for the VI model integration with auto layout.
    /// </summary>
    public class VIModelAutoLayoutFacade : SourceModelAutoLayoutFacade
    {
        /// <summary>
        /// Mapping between SourceModel/Layoutgraph
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Property getter is guaranteed to have a value")]
        protected override SourceModelToAutoLayoutMapperVisitor ModelToAutoLayoutMapper
        {
            // Each access returns a new visitor, so no mapping state carries over between layout
            // runs.
            get { return new VIModelToAutoLayoutVisitor(); }
        }

        /// <summary>
        /// Mapping between Layoutgraph/SourceModel
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Property getter is guaranteed to have a value")]
        protected override AutoLayoutToSourceModelMapperVisitor AutoLayoutToModelMapper
        {
            // Each access returns a new visitor, for the same reason as the forward mapper.
            get { return new AutoLayoutToVIModelVisitor(); }
        }
    }

    /// <summary>
    /// Visitor that maps the source model elements into the AutoLayout.
    /// </summary>
    public class VIModelToAutoLayoutVisitor : SourceModelToAutoLayoutMapperVisitor, ISourceModelAutoLayoutBaseVisitor
    {
        /// <summary>
        /// The VIModelVisitor that calls into the base VIModelVisitor for source model.
        /// </summary>
        private VIModelVisitor VIModelVisitor { get; set; }

        /// <summary>
        /// Gets the auto layout context.
        /// </summary>
        /// <value>
        /// The auto layout context.
        /// </value>
        public SourceModelDiagramAutoLayoutContext AutoLayoutContext { get { return Context; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="VIModelToAutoLayoutVisitor"/> class.
        /// </summary>
        public VIModelToAutoLayoutVisitor()
        {
            // The inner visitor holds this instance, so VI-specific visits can call back into
            // BaseVisit for the default mapping.
            VIModelVisitor = new VIModelVisitor(this);
        }

        /// <summary>
        /// Visit node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void VisitNode(Node node)
        {
            // Nodes go to the VI visitor first; unless it overrides the node type, it falls back
            // to BaseVisit and reaches the base mapping.
            node.AcceptVisitor(VIModelVisitor);
        }

        /// <inheritdoc />
        public override void VisitBorderNode(BorderNode borderNode)
        {
            borderNode.AcceptVisitor(VIModelVisitor);
        }

        /// <summary>
        /// Calls this base class' <see cref="VisitNode"/> method to visit the node.
        /// </summary>
        /// <param name="node">The node to visit.</param>
        public void BaseVisit(Node node)
        {
            // This goes straight to the base mapping; calling VisitNode here instead would go back
            // through the VI visitor and recurse without end.
            base.VisitNode(node);
        }

        /// <summary>
        /// Calls this base class' <see cref="VisitBorderNode"/> method to visit the border node.
        /// </summary>
        /// <param name="borderNode">The border node to visit.</param>
        public void BaseVisit(BorderNode borderNode)
        {
            // This goes straight to the base, which avoids the loop through the VI visitor that
            // VisitBorderNode would cause.
            base.VisitBorderNode(borderNode);
        }
    }

    /// <summary>
    /// Visitor that maps the auto layout elements back into the source model.
    /// </summary>
    public class AutoLayoutToVIModelVisitor : AutoLayoutToSourceModelMapperVisitor, ISourceModelAutoLayoutBaseVisitor
    {
        /// <summary>
        /// The VIModelVisitor that calls into the base VIModelVisitor for layout graph.
        /// </summary>
        private LayoutGraphToVIModelVisitor LayoutGraphToVIModelVisitor { get; set; }

        /// <summary>
        /// Gets the auto layout context.
        /// </summary>
        /// <value>
        /// The auto layout context.
        /// </value>
        public SourceModelDiagramAutoLayoutContext AutoLayoutContext { get { return Context; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="AutoLayoutToVIModelVisitor"/> class.
        /// </summary>
        public AutoLayoutToVIModelVisitor()
        {
            // The inner visitor holds this instance so that unhandled nodes return through
            // BaseVisit.
            LayoutGraphToVIModelVisitor = new LayoutGraphToVIModelVisitor(this);
        }

        /// <summary>
        /// Visit node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void VisitNode(Node node)
        {
            node.AcceptVisitor(LayoutGraphToVIModelVisitor);
        }

        /// <summary>
        /// Visits the border node.
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        public override void VisitBorderNode(BorderNode borderNode)
        {
            borderNode.AcceptVisitor(LayoutGraphToVIModelVisitor);
        }

        /// <summary>
        /// Calls this base class' <see cref="VisitNode"/> method to visit the node.
        /// </summary>
        /// <param name="node">The node to visit.</param>
        public void BaseVisit(Node node)
        {
            // This reaches the base mapper directly, so there is no endless loop through
            // LayoutGraphToVIModelVisitor.
            base.VisitNode(node);
        }

        /// <summary>
        /// Calls this base class' <see cref="VisitBorderNode"/> method to visit the border node.
        /// </summary>
        /// <param name="borderNode">The border node to visit.</param>
        public void BaseVisit(BorderNode borderNode)
        {
            base.VisitBorderNode(borderNode);
        }
    }

    /// <summary>
    /// Base visitor for the VI model for AutoLayout.
    /// </summary>
    public class VIModelBaseVisitorForAutoLayout : HierarchicalVirtualInstrumentVisitor
    {
        /// <summary>
        /// Gets the layout visitor.
        /// </summary>
        protected ISourceModelAutoLayoutBaseVisitor LayoutVisitor { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="VIModelBaseVisitorForAutoLayout"/> class.
        /// </summary>
        /// <param name="layoutVisitor">Layout visitor.</param>
        public VIModelBaseVisitorForAutoLayout(ISourceModelAutoLayoutBaseVisitor layoutVisitor)
            : base()
        {
            // The layout visitor supplies both the default mapping fallback and the context for
            // node lookups.
            this.LayoutVisitor = layoutVisitor;
        }

        /// <summary>
        /// Visit a generic <see cref="Element"/>.
        /// </summary>
        /// <param name="element">The element.</param>
        public override void VisitElement(Element element)
        {
            // AutoLayout currently does not deal with generic elements
        }

        /// <inheritdoc />
        public override void VisitTargetScope(ITargetScope scope)
        {
            // Auto layout does not deal with generic source model scopes.
        }

        /// <inheritdoc />
        public override void VisitWireSegment(WireSegment wireSegment)
        {
            // Auto layout does not deal with wire segments.
        }

        /// <summary>
        /// Visit a Node.
        /// </summary>
        /// <param name="node">The node.</param>
        public override void VisitNode(Node node)
        {
            // Nodes without a more specific override are passed back to the layout visitor's
            // default mapping.
            LayoutVisitor.BaseVisit(node);
        }

        /// <inheritdoc />
        public override void VisitBorderNode(BorderNode borderNode)
        {
            LayoutVisitor.BaseVisit(borderNode);
        }

        /// <summary>
        /// Get corresponding layout node for this border node.
        /// </summary>
        /// <param name="node">The border node.</param>
        protected TerminalNode GetLayoutNode(BorderNode node)
        {
            TerminalNode nodeOut = null;

            // This returns null when the node has no layout counterpart, so callers must check for
            // it.
            LayoutVisitor.AutoLayoutContext.NodeMapping.TryGetValue(node, out nodeOut);

            return nodeOut;
        }

        /// <summary>
        /// Get corresponding layout node for this node.
        /// </summary>
        /// <param name="node">The node.</param>
        protected TerminalNode GetLayoutNode(Node node)
        {
            TerminalNode nodeOut = null;

            // This returns null for nodes the layout graph does not contain.
            LayoutVisitor.AutoLayoutContext.NodeMapping.TryGetValue(node, out nodeOut);

            return nodeOut;
        }
    }
}
