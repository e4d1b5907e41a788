namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Visits the elements of a model; the visit methods of an element's type and its bases are called in the order
    /// <see cref="BaseCalling"/> gives.
    /// </summary>
    public interface IElementVisitor
    {
        /// <summary>Gets when the visit methods of an element's base types are called.</summary>
        ElementVisitorBaseCalling BaseCalling { get; }

        /// <summary>Visits an element that is none of the kinds below.</summary>
        /// <param name="element">The element.</param>
        void VisitElement(Element element);

        /// <summary>Visits a content that is no node or definition.</summary>
        /// <param name="content">The content.</param>
        void VisitContent(Content content);

        /// <summary>Visits a node.</summary>
        /// <param name="node">The node.</param>
        void VisitNode(Node node);

        /// <summary>Visits a definition.</summary>
        /// <param name="definition">The definition.</param>
        void VisitDefinition(Definition definition);

        /// <summary>Visits a source file.</summary>
        /// <param name="sourceFile">The sourceFile.</param>
        void VisitSourceFile(SourceFileBase sourceFile);

        /// <summary>Visits a connectable content that is no wire or wireable.</summary>
        /// <param name="connectable">The connectable.</param>
        void VisitConnectable(Connectable connectable);

        /// <summary>Visits a wire.</summary>
        /// <param name="wire">The wire.</param>
        void VisitWire(Wire wire);

        /// <summary>Visits a Manhattan wire.</summary>
        /// <param name="manhattanWire">The manhattanWire.</param>
        void VisitManhattanWire(ManhattanWire manhattanWire);

        /// <summary>Visits a wireable that is no node, diagram or border node.</summary>
        /// <param name="wireable">The wireable.</param>
        void VisitWireable(Wireable wireable);

        /// <summary>Visits a structure.</summary>
        /// <param name="structure">The structure.</param>
        void VisitStructure(Structure structure);

        /// <summary>Visits a diagram that is no root or nested diagram.</summary>
        /// <param name="diagram">The diagram.</param>
        void VisitDiagram(Diagram diagram);

        /// <summary>Visits a root diagram.</summary>
        /// <param name="rootDiagram">The rootDiagram.</param>
        void VisitRootDiagram(RootDiagram rootDiagram);

        /// <summary>Visits a nested diagram.</summary>
        /// <param name="nestedDiagram">The nestedDiagram.</param>
        void VisitNestedDiagram(NestedDiagram nestedDiagram);

        /// <summary>Visits a border node.</summary>
        /// <param name="borderNode">The borderNode.</param>
        void VisitBorderNode(BorderNode borderNode);

        /// <summary>Visits a wire joint.</summary>
        /// <param name="wireJoint">The wireJoint.</param>
        void VisitWireJoint(WireJoint wireJoint);

        /// <summary>Visits a wire segment.</summary>
        /// <param name="wireSegment">The wireSegment.</param>
        void VisitWireSegment(WireSegment wireSegment);

        /// <summary>Visits a terminal of no kind below.</summary>
        /// <param name="terminal">The terminal.</param>
        void VisitTerminal(Terminal terminal);

        /// <summary>Visits a wireable's terminal of no kind below.</summary>
        /// <param name="wireableTerminal">The wireableTerminal.</param>
        void VisitWireableTerminal(WireableTerminal wireableTerminal);

        /// <summary>Visits a node's terminal.</summary>
        /// <param name="nodeTerminal">The nodeTerminal.</param>
        void VisitNodeTerminal(NodeTerminal nodeTerminal);

        /// <summary>Visits a border node's terminal.</summary>
        /// <param name="borderNodeTerminal">The borderNodeTerminal.</param>
        void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal);

        /// <summary>Visits a wire's terminal.</summary>
        /// <param name="wireTerminal">The wireTerminal.</param>
        void VisitWireTerminal(WireTerminal wireTerminal);

        /// <summary>Visits a merge script.</summary>
        /// <param name="mergeScript">The mergeScript.</param>
        void VisitMergeScript(MergeScript mergeScript);

        /// <summary>Visits a target scope.</summary>
        /// <param name="scope">The scope.</param>
        void VisitTargetScope(NationalInstruments.Linking.ITargetScope scope);

        /// <summary>Visits an icon.</summary>
        /// <param name="icon">The icon.</param>
        void VisitIcon(Icon icon);
    }
}
