namespace NationalInstruments.SourceModel
{
    // Written new: the visits of the diagram's element kinds (wires, diagrams, border nodes, terminals, wire joints and
    // segments, source files) that 212's and 381's visitors implement.
    public abstract partial class Element
    {
        /// <summary>Calls the visit of the element's kind when it is one of the diagram's kinds other than a node.</summary>
        /// <param name="visitor">The visitor.</param>
        /// <returns>Whether a visit was called.</returns>
        private bool AcceptKindVisitor(IElementVisitor visitor)
        {
            switch (this)
            {
                case ManhattanWire manhattanWire: visitor.VisitManhattanWire(manhattanWire); return true;
                case Wire wire: visitor.VisitWire(wire); return true;
                case RootDiagram rootDiagram: visitor.VisitRootDiagram(rootDiagram); return true;
                case NestedDiagram nestedDiagram: visitor.VisitNestedDiagram(nestedDiagram); return true;
                case Diagram diagram: visitor.VisitDiagram(diagram); return true;
                case Tunnel tunnel when visitor is ElementVisitor elementVisitor: elementVisitor.VisitTunnel(tunnel); return true;
                case BorderNode borderNode: visitor.VisitBorderNode(borderNode); return true;
                case Wireable wireable: visitor.VisitWireable(wireable); return true;
                case Connectable connectable: visitor.VisitConnectable(connectable); return true;
                case NodeTerminal nodeTerminal: visitor.VisitNodeTerminal(nodeTerminal); return true;
                case BorderNodeTerminal borderNodeTerminal: visitor.VisitBorderNodeTerminal(borderNodeTerminal); return true;
                case WireableTerminal wireableTerminal: visitor.VisitWireableTerminal(wireableTerminal); return true;
                case WireTerminal wireTerminal: visitor.VisitWireTerminal(wireTerminal); return true;
                case Terminal terminal: visitor.VisitTerminal(terminal); return true;
                case WireJoint wireJoint: visitor.VisitWireJoint(wireJoint); return true;
                case WireSegment wireSegment: visitor.VisitWireSegment(wireSegment); return true;
                case SourceFileBase sourceFile: visitor.VisitSourceFile(sourceFile); return true;
                case DiagramDecoration decoration when visitor is ElementVisitor elementVisitor: elementVisitor.VisitDiagramDecoration(decoration); return true;
                default: return false;
            }
        }
    }
}
