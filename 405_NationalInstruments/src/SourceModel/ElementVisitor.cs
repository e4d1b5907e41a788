namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it; 309's MocVisitor derives from it): the visitor that hands each kind's visit on
    // to the visit of its base kind (a node's to its wireable's, a content's to its element's), so a subclass overrides
    // only the kinds it handles.

    /// <summary>
    /// A visitor of elements whose visit of a kind goes on to the visit of the kind's base.
    /// </summary>
    public abstract class ElementVisitor : IElementVisitor
    {
        /// <summary>Gets when the visits of the base kinds are made: after the kind's own.</summary>
        public virtual ElementVisitorBaseCalling BaseCalling => ElementVisitorBaseCalling.After;

        /// <inheritdoc />
        public virtual void VisitElement(Element element)
        {
        }

        /// <inheritdoc />
        public virtual void VisitContent(Content content)
        {
            VisitElement(content);
        }

        /// <inheritdoc />
        public virtual void VisitNode(Node node)
        {
            VisitWireable(node);
        }

        /// <inheritdoc />
        public virtual void VisitDefinition(Definition definition)
        {
            VisitContent(definition);
        }

        /// <summary>Visits a source file; by default as its base kind.</summary>
        public virtual void VisitSourceFile(SourceFileBase sourceFile)
        {
            VisitElement(sourceFile);
        }

        /// <summary>Visits a connectable content that is no wire or wireable; by default as its base kind.</summary>
        public virtual void VisitConnectable(Connectable connectable)
        {
            VisitContent(connectable);
        }

        /// <summary>Visits a wire; by default as its base kind.</summary>
        public virtual void VisitWire(Wire wire)
        {
            VisitConnectable(wire);
        }

        /// <summary>Visits a Manhattan wire; by default as its base kind.</summary>
        public virtual void VisitManhattanWire(ManhattanWire manhattanWire)
        {
            VisitWire(manhattanWire);
        }

        /// <summary>Visits a wireable (and, by default, a node, diagram or border node); by default as its base kind.</summary>
        public virtual void VisitWireable(Wireable wireable)
        {
            VisitConnectable(wireable);
        }

        /// <summary>Visits a structure; by default as its base kind.</summary>
        public virtual void VisitStructure(Structure structure)
        {
            VisitNode(structure);
        }

        /// <summary>Visits a simple structure (a loop, an in-place element structure); by default as its base kind.</summary>
        public virtual void VisitSimpleStructure(SimpleStructure simpleStructure)
        {
            VisitStructure(simpleStructure);
        }

        /// <summary>Visits a simple structure's tunnel; by default as its base kind.</summary>
        public virtual void VisitSimpleTunnel(SimpleTunnel simpleTunnel)
        {
            VisitTunnel(simpleTunnel);
        }

        /// <summary>Visits a diagram that is no root or nested diagram; by default as its base kind.</summary>
        public virtual void VisitDiagram(Diagram diagram)
        {
            VisitWireable(diagram);
        }

        /// <summary>Visits a root diagram; by default as its base kind.</summary>
        public virtual void VisitRootDiagram(RootDiagram rootDiagram)
        {
            VisitDiagram(rootDiagram);
        }

        /// <summary>Visits a nested diagram; by default as its base kind.</summary>
        public virtual void VisitNestedDiagram(NestedDiagram nestedDiagram)
        {
            VisitDiagram(nestedDiagram);
        }

        /// <summary>Visits a border node; by default as its base kind.</summary>
        public virtual void VisitBorderNode(BorderNode borderNode)
        {
            VisitWireable(borderNode);
        }

        /// <summary>Visits a tunnel; by default as its base kind (a border node).</summary>
        public virtual void VisitTunnel(Tunnel tunnel)
        {
            VisitBorderNode(tunnel);
        }

        /// <summary>Visits a diagram decoration (a label, a comment); by default as its base kind (content).</summary>
        public virtual void VisitDiagramDecoration(DiagramDecoration diagramDecoration)
        {
            VisitContent(diagramDecoration);
        }

        /// <summary>Visits a wire joint; by default as its base kind.</summary>
        public virtual void VisitWireJoint(WireJoint wireJoint)
        {
            VisitContent(wireJoint);
        }

        /// <summary>Visits a wire segment; by default as its base kind.</summary>
        public virtual void VisitWireSegment(WireSegment wireSegment)
        {
            VisitContent(wireSegment);
        }

        /// <summary>Visits a terminal of no kind below; by default as its base kind.</summary>
        public virtual void VisitTerminal(Terminal terminal)
        {
            VisitContent(terminal);
        }

        /// <summary>Visits a wireable's terminal of no kind below; by default as its base kind.</summary>
        public virtual void VisitWireableTerminal(WireableTerminal wireableTerminal)
        {
            VisitTerminal(wireableTerminal);
        }

        /// <summary>Visits a node's terminal; by default as its base kind.</summary>
        public virtual void VisitNodeTerminal(NodeTerminal nodeTerminal)
        {
            VisitWireableTerminal(nodeTerminal);
        }

        /// <summary>Visits a border node's terminal; by default as its base kind.</summary>
        public virtual void VisitBorderNodeTerminal(BorderNodeTerminal borderNodeTerminal)
        {
            VisitWireableTerminal(borderNodeTerminal);
        }

        /// <summary>Visits a wire's terminal; by default as its base kind.</summary>
        public virtual void VisitWireTerminal(WireTerminal wireTerminal)
        {
            VisitTerminal(wireTerminal);
        }

        /// <summary>Visits a merge script; by default as its base kind.</summary>
        public virtual void VisitMergeScript(MergeScript mergeScript)
        {
        }

        /// <summary>Visits a target scope; by default as its base kind.</summary>
        public virtual void VisitTargetScope(NationalInstruments.Linking.ITargetScope scope)
        {
        }

        /// <summary>Visits an icon; by default as its base kind.</summary>
        public virtual void VisitIcon(Icon icon)
        {
        }
    }
}
