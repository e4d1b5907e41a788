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
    }
}
