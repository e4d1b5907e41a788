/*
 * Moves a supported element by Offset, replacing its rectangle with the shifted copy and writing
 * it back through the element's setter. It covers fewer kinds than GetBoundsVisitor: source files,
 * definitions, target scopes and nested diagrams throw here, though that class reads them or
 * passes over them. Only DiagramLabel content is accepted, and it is left where it is. Offset must
 * be set before the element accepts the visitor, because each visit reads it at that moment.
 */
using NationalInstruments.Linking;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.Comparison.SourceModel
{
    /// <summary>
    ///  Set the bounds of the source model element. 
    ///  The coordinates of the icon on the block diagram is based on the top-left corner of the bounds, 
    ///  so when constructing a fake parent element, the bounds of the fake parent is based on the bounds 
    ///  of its children's top-left corners, in addition to an extra margin at the right and bottom sides.
    ///  The margin of the matching element is calculated by incrementing the bounds of the matched child, 
    ///  so the bounds needs to be adjusted afterwards.
    /// </summary>
    public class SetBoundsOffsetVisitor : IElementVisitor
    {
        /// <summary>
        /// Read on every visit and never reset, so one instance moves each element it visits by the
        /// same amount until the caller changes this value.
        /// </summary>
        public SMPoint Offset { get; set; }

        public ElementVisitorBaseCalling BaseCalling => default(ElementVisitorBaseCalling);

        public void VisitElement(Element element)
        {
            throw new NotSupportedException();
        }

        public void VisitMergeScript(MergeScript mergeScript)
        {
            throw new NotSupportedException();
        }

        public void VisitConfigurableNode(ConfigurableNode configurableNode)
        {
            // The shifted copy has to be assigned back; without the assignment the element would
            // not move. Example: top-left (10,20) with Offset (5,-5) becomes (15,15).
            configurableNode.Bounds = configurableNode.Bounds.Offseted(Offset);
        }

        public void VisitNode(Node node)
        {
            node.Bounds = node.Bounds.Offseted(Offset);
        }

        /// <summary>
        /// Unlike GetBoundsVisitor, which passes over source files, this visitor throws, so a
        /// source file can be measured but not moved.
        /// </summary>
        public void VisitSourceFile(SourceFileBase sourceFile)
        {
            throw new NotSupportedException();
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
            structure.Bounds = structure.Bounds.Offseted(Offset);
        }

        public void VisitDiagram(Diagram diagram)
        {
            diagram.Bounds = diagram.Bounds.Offseted(Offset);
        }

        public void VisitBorderNode(BorderNode borderNode)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Diagram labels are accepted but not moved. Any other content throws.
        /// </summary>
        public void VisitContent(Content content)
        {
            if (!(content is DiagramLabel))
            {
                throw new NotSupportedException();
            }
        }

        public void VisitDefinition(Definition definition)
        {
            throw new NotSupportedException();
        }

        public void VisitRootDiagram(RootDiagram rootDiagram)
        {
            rootDiagram.Bounds = rootDiagram.Bounds.Offseted(Offset);
        }

        public void VisitTargetScope(ITargetScope scope)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Nested diagrams throw here even though GetBoundsVisitor reads their Bounds, so reading
        /// and then moving one of them fails at this step.
        /// </summary>
        public void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            throw new NotSupportedException();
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
            simpleStructure.Bounds = simpleStructure.Bounds.Offseted(Offset);
        }

        public void VisitNodeTerminal(NodeTerminal nodeTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitConfigurableTerminal(ConfigurableTerminal configurableTerminal)
        {
            throw new NotSupportedException();
        }

        public void VisitIcon(Icon icon)
        {
           // Moves ListViewIconCrop, the rectangle GetBoundsVisitor reports for icons, so a later
           // read sees the shifted position.
           icon.ListViewIconCrop = icon.ListViewIconCrop.Offseted(Offset);
        }

        public void VisitDiagramDecoration(DiagramDecoration decoration)
        {
            // Shifts InternalBounds, matching the rectangle GetBoundsVisitor reads for
            // decorations.
            decoration.InternalBounds = decoration.InternalBounds.Offseted(Offset);
        }
    }
}
