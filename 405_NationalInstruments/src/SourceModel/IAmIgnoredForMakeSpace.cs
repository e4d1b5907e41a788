namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A view element that may ask to be left alone when space is made around a resized element.
    /// </summary>
    public interface IAmIgnoredForMakeSpace
    {
        /// <summary>Gets whether the element is left out of make-space.</summary>
        bool IgnoredForMakeSpace { get; }
    }
}
