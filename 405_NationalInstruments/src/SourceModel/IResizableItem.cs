namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An item of a view that tells how it may be resized (a model element, or a view model's stand-in for it).
    /// </summary>
    public interface IResizableItem
    {
        /// <summary>Gets the edges and corners by which the item may be resized.</summary>
        ResizeDirections ResizeDirections { get; }
    }
}
