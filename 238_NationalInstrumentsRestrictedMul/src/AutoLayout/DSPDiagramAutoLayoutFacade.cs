using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.AutoLayout;

namespace NationalInstruments.Restricted.MultirateDiagram.AutoLayout
{
    /// <summary>
    /// Factory that creates the <see cref="DspDiagramAutoLayoutFacade"/> for DspDiagram models.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDiagramAutoLayoutFacade))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    public class DspDiagramAutoLayoutFacadeFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<DspDiagramAutoLayoutFacade>();
        }
    }

    /// <summary>
    /// This class is the entry point to all layout related functions.
    /// It is instantiated by the runtime environment and is called by the UI.
    /// </summary>
    [Export(typeof(IDiagramAutoLayoutFacade))]
    [PartCreationPolicy(System.ComponentModel.Composition.CreationPolicy.NonShared)]
    public class DspDiagramAutoLayoutFacade : SourceModelAutoLayoutFacade
    {
        /// <inheritdoc />
        protected override SourceModelToAutoLayoutMapperVisitor ModelToAutoLayoutMapper
        {
            get
            {
                return new DspDiagramToAutoLayoutMapperVisitor();
            }
        }
    }

    /// <summary>
    /// This <see cref="VIModelToAutoLayoutVisitor"/> maps a
    /// DSPDiagram model to the auto layout model.
    /// </summary>
    public class DspDiagramToAutoLayoutMapperVisitor : VIModelToAutoLayoutVisitor
    {
        /// <inheritdoc/>
        public override void VisitNode(Node node)
        {
            // The base visit must run first, because it adds this node to the context's node
            // mapping that the lookup below reads.
            base.VisitNode(node);
            // Only data ports that the base visit mapped to a terminal node are adjusted; other
            // nodes keep their base placement.
            if ((node is NationalInstruments.Restricted.MultirateDiagram.SourceModel.DataPort) && this.Context.NodeMapping.TryGetValue(node, out TerminalNode terminalNode))
            {
                // A data port with at least one output terminal is placed on the input side; a
                // port with no output terminals goes on the output side.
                terminalNode.DiagramPosition = node.OutputTerminals.HasMoreThan(0) ? DiagramPosition.Left : DiagramPosition.Right;
            }
        }
    }
}
