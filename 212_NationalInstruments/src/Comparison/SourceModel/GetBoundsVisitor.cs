/*
 * Reads a source model element's rectangle into Bounds for the element kinds it supports and
 * throws NotSupportedException for wires, joints, segments, terminals, tunnels, border nodes and
 * plain elements. CalculateAbsoluteOffsetRecursively reuses one visitor while it climbs the Owner
 * chain and adds each level's top-left corner to a running point. Visits to source files,
 * definitions, target scopes and envoy content leave Bounds as it was. At such a level the walk
 * adds whatever rectangle the previous visit stored, or the default rectangle if it is the first
 * level.
 */
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.Comparison.SourceModel
{
    public class GetBoundsVisitor : IElementVisitor
    {
        /// <summary> 
        /// Gets the calculated bounds from the visiting.
        /// </summary>
        public SMRect Bounds { get; private set; }

        /// <summary>
        /// A single unsupported element anywhere on the owner chain makes the whole call throw.
        /// Example: a node at top-left (10,20) whose owning diagram is at (5,5) and has no owner
        /// gives (10,20)+(5,5) = (15,25).
        /// </summary>
        public static SMPoint CalculateAbsoluteOffsetRecursively(NationalInstruments.SourceModel.Element element)
        {
            SMPoint absoluteOffset = new SMPoint();
            GetBoundsVisitor visitor = new GetBoundsVisitor();
            while (element != null)
            {
                element.AcceptVisitor(visitor);
                // Relies on the visit just above having set Bounds for this element, so only the
                // top-left corner of each level counts toward the offset.
                absoluteOffset += visitor.Bounds.TopLeft();
                // The loop ends after the element whose Owner is null, so that root is included in
                // the sum.
                element = element.Owner;
            }
            return absoluteOffset;
        }

        public ElementVisitorBaseCalling BaseCalling => default(ElementVisitorBaseCalling);

        public void VisitElement(Element element)
        {
            // Reached when an element's own dispatch resolves to the base visit, which this
            // visitor cannot measure.
            throw new NotSupportedException();
        }

        public void VisitMergeScript(MergeScript mergeScript)
        {
            throw new NotSupportedException();
        }

        public void VisitConfigurableNode(ConfigurableNode configurableNode)
        {
            this.Bounds = configurableNode.Bounds;
        }

        public void VisitNode(Node node)
        {
            this.Bounds = node.Bounds;
        }

        /// <summary>
        /// A no-op, so a source file on the owner chain passes the walk without changing Bounds.
        /// </summary>
        public void VisitSourceFile(SourceFileBase sourceFile)
        {
        }

        public void VisitWire(Wire wire)
        {
            throw new NotSupportedException();
        }

        public void VisitManhattanWire(ManhattanWire manhattanWire)
        {
            throw new NotSupportedException();
        }

        public void VisitStructure(Structure structure)
        {
            this.Bounds = structure.Bounds;
        }

        public void VisitDiagram(Diagram diagram)
        {
            this.Bounds = diagram.Bounds;
        }

        public void VisitBorderNode(BorderNode borderNode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only Envoy content is accepted, and it stores no rectangle. Any other content throws.
        /// </summary>
        public void VisitContent(Content content)
        {
            if (!(content is Envoy))
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// A no-op like the source file visit, letting definitions be passed through on the way to
        /// the root.
        /// </summary>
        public void VisitDefinition(Definition definition)
        {
        }

        public void VisitRootDiagram(RootDiagram rootDiagram)
        {
            this.Bounds = rootDiagram.Bounds;
        }

        public void VisitTargetScope(ITargetScope scope)
        {
        }

        public void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            this.Bounds = nestedDiagram.Bounds;
        }

        public void VisitWireJoint(WireJoint wireJoint)
        {
            throw new NotSupportedException();
        }

        public void VisitManhattanWireJoint(ManhattanWireJoint manhattanWireJoint)
        {
            throw new NotSupportedException();
        }

        public void VisitWireSegment(WireSegment wireSegment)
        {
            throw new NotSupportedException();
        }

        public void VisitTerminal(Terminal terminal)
        {
            throw new NotSupportedException();
        }

        public void VisitWireable(Wireable wireable)
        {
            throw new NotSupportedException();
        }

        public void VisitConnectable(Connectable connectable)
        {
            throw new NotSupportedException();
        }

        public void VisitWireableTerminal(WireableTerminal wireableTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitWireTerminal(WireTerminal wireTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitTunnel(Tunnel tunnel)
        {
            throw new NotSupportedException();
        }

        public void VisitSimpleTunnel(SimpleTunnel simpleTunnel)
        {
            throw new NotSupportedException();
        }

        public void VisitSimpleStructure(SimpleStructure simpleStructure)
        {
            this.Bounds = simpleStructure.Bounds;
        }

        public void VisitNodeTerminal(NodeTerminal nodeTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitConfigurableTerminal(ConfigurableTerminal configurableTerminal)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Icons are measured by ListViewIconCrop, the same rectangle that SetBoundsOffsetVisitor
        /// moves for an icon.
        /// </summary>
        public void VisitIcon(Icon icon)
        {
            this.Bounds = icon.ListViewIconCrop;
        }

        /// <summary>
        /// Decorations report InternalBounds, the rectangle SetBoundsOffsetVisitor shifts for them.
        /// </summary>
        public void VisitDiagramDecoration(DiagramDecoration decoration)
        {
            this.Bounds = decoration.InternalBounds;
        }
    }
}
