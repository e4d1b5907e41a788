namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it; 309's MocVisitor derives from it): the visitor that hands each kind's visit on
    // to the visit of its base kind (a node's to its content's, a content's to its element's), so a subclass overrides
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
            VisitContent(node);
        }

        /// <inheritdoc />
        public virtual void VisitDefinition(Definition definition)
        {
            VisitContent(definition);
        }
    }
}
