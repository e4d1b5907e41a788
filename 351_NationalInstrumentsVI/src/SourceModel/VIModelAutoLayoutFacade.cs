using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Creates an auto layout facade for the VIModel.
    /// This is used to route for auto layout callbacks from the matching SourceModelReflector's DefaultDiagramAutoLayoutProvider.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.SourceModel.IDiagramAutoLayoutFacade))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public class VIModelAutoLayoutFacadeFactory : EnvoyServiceFactory, IAutoLayoutFacadeFactory
    {
        /// <summary>
        /// Creates the envoy service (this overload of CreateService is called by proxy by the main CreateService method).
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new VIModelAutoLayoutFacade();
        }

        /// <summary>
        /// Creates a IDiagramAutoLayoutFacade instance for this model. Implemement as a method that returns a new instance each time it is called.
        /// </summary>
        /// <returns>An instance of IDiagramAutoLayoutFacade that facades IDiagramAutoLayout, which will be invoked on the UI thread.</returns>
        public IDiagramAutoLayoutFacade CreateFacade()
        {
            // A new facade is returned on every call, as the factory contract requires; no
            // instance is shared.
            return new VIModelAutoLayoutFacade();  
        }
    }

    /// <summary>
    /// Common AutoLayout facade class.
    /// </summary>
    public class VIModelAutoLayoutFacade : SourceModelAutoLayoutFacade
    {
        /// <summary>
        /// Both mappers are new instances on each read, so visitor state from one layout pass never
        /// carries into the next.
        /// </summary>
        protected override SourceModelToAutoLayoutMapperVisitor ModelToAutoLayoutMapper => new VIModelToAutoLayoutVisitor();

        protected override AutoLayoutToSourceModelMapperVisitor AutoLayoutToModelMapper => new AutoLayoutToVIModelVisitor();
    }

    /// <summary>
    /// AutoLayout visitor that sets serialized properties from the actual SourceModel elements to the AutoLayout graph counterpart.
    /// </summary>
    public class VIModelToAutoLayoutVisitor : SourceModelToAutoLayoutMapperVisitor, ISourceModelAutoLayoutBaseVisitor
    {
        private VIModelVisitor VIModelVisitor { get; set; }

        /// <summary>
        /// VIModelToAutoLayoutVisitor constructor
        /// </summary>
        public VIModelToAutoLayoutVisitor()
        {
            // VI-specific node types reach this visitor through AcceptVisitor on the VI visitor,
            // which calls back into BaseVisit for the default mapping.
            VIModelVisitor = new VIModelVisitor(this);
        }

        /// <summary>
        /// Overriden to call "AcceptVisitor" on the node, to allow for polymorphic dispatch when sub-classes of these nodes
        /// are visited.
        /// </summary>
        /// <param name="node">The node to visit.</param>
        public override void VisitNode(Node node)
        {
            // Calling base.VisitNode here directly would skip the VI-specific handling; the double
            // dispatch lets node subclasses choose their own mapping.
            node.AcceptVisitor(VIModelVisitor);
        }

        /// <summary>
        /// Overriden to call "AcceptVisitor" on the node, to allow for polymorphic dispatch when sub-classes of these nodes
        /// are visited.
        /// </summary>
        /// <param name="borderNode">The border node to visit.</param>
        public override void VisitBorderNode(BorderNode borderNode)
        {
            borderNode.AcceptVisitor(VIModelVisitor);
        }

        public void BaseVisit(Node node)
        {
            // Gives the VI visitor access to the base mapping without going back through the
            // overridden VisitNode, which would recurse without end.
            base.VisitNode(node);
        }

        public void BaseVisit(BorderNode borderNode)
        {
            base.VisitBorderNode(borderNode);
        }

        /// <summary>
        /// The current context reference.
        /// </summary>
        public SourceModelDiagramAutoLayoutContext AutoLayoutContext => Context;
    }
}
