namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides the collection of child visuals of a visual.
    /// </summary>
    public interface IVisualCollectionProvider
    {
    }
}
