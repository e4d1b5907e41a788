namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Interface to express whether an element can be resized when placed inside an array.
    /// </summary>
    public interface IAggregateResizable
    {
        /// <summary>
        /// Gets a value indicating whether the element is resizable inside an array.
        /// </summary>
        bool ResizableInsideArray { get; }
    }
}
