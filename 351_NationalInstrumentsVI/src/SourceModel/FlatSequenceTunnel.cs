/*
 * A flat-sequence tunnel, meaning a border node that can be parsed from XML and may carry a
 * variable number of terminals, one per diagram it touches. Its Relationship depends on the role
 * of its first terminal. GetPreferredWireableTerminal uses that Relationship when it picks which
 * terminal a wire should attach to. It works through fallbacks: a terminal on the diagram before
 * the innermost one, then the terminal orthogonally nearest that diagram, then a terminal on the
 * innermost diagram, and finally the terminal nearest the given point.
 */
using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Dfir;
using BorderNode = NationalInstruments.SourceModel.BorderNode;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a tunnel in a flat sequence.
    /// </summary>
    public class FlatSequenceTunnel : NationalInstruments.SourceModel.Tunnel
    {
        /// <summary>
        /// Parser entry point for the "FlatSequence.Tunnel" element in the VI namespace; it builds
        /// an empty tunnel and lets Initialize apply the create info.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static FlatSequenceTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var flatSequenceTunnel = new FlatSequenceTunnel();
            flatSequenceTunnel.Initialize(elementCreateInfo);
            return flatSequenceTunnel;
        }

        /// <inheritdoc />
        public override BorderNodeRelationship Relationship
        {
            get
            {
                // Only the first terminal decides the relationship. With no terminals this is null
                // and the tunnel counts as Standalone.
                var firstTerminal = BorderNodeTerminals.FirstOrDefault();
                if (firstTerminal != null && firstTerminal.Role == BorderNodeTerminalRole.Enum)
                    return BorderNodeRelationship.Nonreplaceable;

                return BorderNodeRelationship.Standalone;
            }
        }

        /// <inheritdoc />
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.Variable;

        /// <inheritdoc />
        public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<NationalInstruments.SourceModel.Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            // Rejects a null or empty path, because the next lines read its first element
            // unconditionally.
            Verifier.Verify(diagramPathEndToStart, diagramPathEndToStart.ToSafeEnumerable().Any(), ExceptionGenerator.Argument, nameof(diagramPathEndToStart));

            var preferredTerminal = (BorderNodeTerminal)null;
            // The path runs from end to start, so element 0 is the innermost diagram and element 1
            // is the one just before it.
            var lastDiagram = diagramPathEndToStart.First();

            if (diagramPathEndToStart.Count() > 1)
            {
                var previousDiagram = diagramPathEndToStart.ElementAt(1);
                // True when the diagram before the innermost one is the diagram that owns the
                // whole structure, i.e. the outside of the sequence.
                var isLastDiagramInPath = previousDiagram == Structure.OwningDiagram;
                preferredTerminal =
                    BorderNodeTerminals.FirstOrDefault(
                        t => t.Diagram == previousDiagram);

                // When no terminal sits on that diagram, the nearest one is taken instead. This is
                // skipped only when the outside diagram is being targeted and the tunnel is
                // Nonreplaceable. In that case the search falls through to the innermost diagram.
                if (preferredTerminal == null &&
                    (isLastDiagramInPath == false || Relationship != BorderNodeRelationship.Nonreplaceable))
                {
                    // Each terminal's hotspot is converted into the structure's coordinates and
                    // ranked by orthogonal distance to the previous diagram's bounds. The smallest
                    // distance wins.
                    preferredTerminal = BorderNodeTerminals.OrderBy(
                        t => previousDiagram.Bounds.GetNearestOrthogonalDistance(
                            new ModelPosition(this, t.Hotspot).GetPosition(((BorderNode)this).Structure))).First();
                }
            }
            preferredTerminal = preferredTerminal ??
                                BorderNodeTerminals.FirstOrDefault(t => t.Diagram == lastDiagram);

            // Last resort: each hotspot is transformed into nearPoint's diagram so both points
            // share a coordinate space before the distances are compared.
            if (preferredTerminal == null)
            {
                preferredTerminal =
                    BorderNodeTerminals.OrderBy(
                            t =>
                            {
                                var terminalPosition = t.HotspotDiagramPoint;
                                terminalPosition = terminalPosition.TransformTo(nearPoint.Diagram);
                                return ModelGeometryHelpers.Distance(terminalPosition.Point, nearPoint.Point);
                            })
                        .First();
            }
            return preferredTerminal;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // The base view setup runs first, so the fixed height below is applied after whatever
            // layout the base performs in this call.
            base.EnsureView(hints);

            // Set the explicit height for tunnels docked on the left or right.
            if (Docking == BorderNodeDocking.Left || Docking == BorderNodeDocking.Right)
                Height = 18f;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Double dispatch. VI-aware visitors get the tunnel-specific callback, and any other
            // visitor falls back to the base handling.
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
                viVisitor.VisitFlatSequenceTunnel(this);
            else
                base.AcceptVisitor(visitor);
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        private const string ElementName = "FlatSequence.Tunnel";

        /// <summary>
        /// Registers the terminal collection as a variable-count property, serialized as references
        /// to every border node terminal.
        /// </summary>
        public static readonly PropertySymbol BorderNodeTerminalsPropertySymbol =
            ExposeVariableBorderNodeTerminalsProperty<FlatSequenceTunnel>(
                PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer);
    }
}
