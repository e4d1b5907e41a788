using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The <see cref="BorderNode"/> created for each side of a <see cref="FlatSequence"/>
    /// </summary>
    public class FlatSequenceTunnel : Tunnel
    {
        private const string ElementName = "FlatSequence.Tunnel";

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlPersistenceUtilities.LVNamespace); }
        }

        /// <summary>
        /// Parser Factory Method.
        /// </summary>
        /// <param name="elementCreateInfo"><see cref="IElementCreateInfo"/> containing information about how the VI Element is being created.</param>
        /// <returns><see cref="FlatSequenceTunnel"/> created.</returns>
        [XmlParserFactoryMethod(ElementName, XmlPersistenceUtilities.LVNamespace)]
        public static FlatSequenceTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            FlatSequenceTunnel tunnel = new FlatSequenceTunnel();
            tunnel.Init(elementCreateInfo);
            return tunnel;
        }

        /// <inheritdoc/>
        public override BorderNodeRelationship Relationship
        {
            get
            {
                // Only a tunnel whose first terminal has the FlatSequenceIndex role counts as an
                // input; an empty terminal list or any other role makes it an output.
                BorderNodeTerminal firstTerminal = this.BorderNodeTerminals.FirstOrDefault();
                if (firstTerminal != null && firstTerminal.Role == BorderNodeTerminalRole.FlatSequenceIndex)
                    return BorderNodeRelationship.Input;
                return BorderNodeRelationship.Output;
            }
        }

        /// <inheritdoc />
        public override BorderNodeMultiplicity Multiplicity
        {
            get
            {
                return BorderNodeMultiplicity.MultipleVariable;
            }
        }

        /// <inheritdoc/>
        public override BorderNodeTerminal GetPreferredWireableTerminal(
            IEnumerable<Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            // The path must hold at least one diagram, because First() on the next line would
            // throw on an empty sequence.
            Verifier.Verify(diagramPathEndToStart, EnumerableHelper.ToSafeEnumerable(diagramPathEndToStart).Any(), ExceptionGenerator.Argument, "diagramPathEndToStart");
            BorderNodeTerminal terminal = null;
            Diagram lastDiagram = diagramPathEndToStart.First();
            // The second entry in the path is the diagram the wire comes from; with a one-entry
            // path only the fallbacks below choose the terminal.
            if (diagramPathEndToStart.Count() > 1)
            {
                Diagram previousDiagram = diagramPathEndToStart.ElementAt(1);
                bool isCurrentDiagramStructureDiagram = (previousDiagram == Structure.Diagram);

                terminal = BorderNodeTerminals.FirstOrDefault(t => t.Diagram == previousDiagram);
                // When the wire comes from the outer diagram into an input tunnel, no
                // nearest-distance pick is made here, so the fallbacks below join the terminal on
                // the end diagram.
                if (terminal == null && (!isCurrentDiagramStructureDiagram || Relationship != BorderNodeRelationship.Input))
                    terminal = BorderNodeTerminals.OrderBy(t =>
                            previousDiagram.Bounds.GetNearestOrthogonalDistance(
                                new ModelPosition(this, t.Hotspot).GetPosition(this.Structure))).First();
            }
            // If the previous diagram couldn't be found, just connect next diagram in diagramPathEndToStart
            // It is also possible that the BorderNodeTerminal for the previous diagram was actually removed via RunOnceAfterDeserialization
            // because it was redundant. Or, if this is an input tunnel, we should always connect next to the element being created.
            terminal = terminal ??
                       BorderNodeTerminals.FirstOrDefault(t => t.Diagram == lastDiagram) ??
                       BorderNodeTerminals.OrderBy(
                           t =>
                           {
                               DiagramPoint diagramPoint = t.HotspotDiagramPoint;
                               // Hotspots are moved into the near point's diagram before
                               // measuring, so that the distances compare in one coordinate space.
                               diagramPoint = diagramPoint.TransformTo(nearPoint.Diagram);
                               return ModelGeometryHelpers.Distance(diagramPoint.Point, nearPoint.Point);
                           }).First();
            return terminal;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            if (this.Docking == BorderNodeDocking.Top || this.Docking == BorderNodeDocking.Bottom)
            {
                // Tunnels docked on the top or bottom edge keep a fixed height of 18, which
                // overrides whatever the base view set.
                this.Height = 18;
            }
        }

        /// <summary>
        /// The Accept Visitor method.
        /// </summary>
        /// <param name="visitor">Visitor instance.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // The base visitor runs before or after the tunnel-specific visit, as BaseCalling
                // says; any other visitor gets only the base visit.
                if (visitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitor)
                {
                    base.AcceptVisitor(visitor);
                }
                virtualInstrumentVisitor.VisitFlatSequenceTunnel(this);
                if (visitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitor)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Exposes the BorderNodeTerminals property with the appropriate setup for having multiple variable terminals.
        /// </summary>
        public static readonly PropertySymbol BorderNodeTerminalsPropertySymbol =
            BorderNode.ExposeVariableBorderNodeTerminalsProperty<FlatSequenceTunnel>(
                PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer);
    }
}
