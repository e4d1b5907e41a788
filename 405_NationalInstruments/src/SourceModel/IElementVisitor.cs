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
    }
}
