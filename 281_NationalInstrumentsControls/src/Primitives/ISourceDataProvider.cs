namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Provides the first value of the source data that a scale or presenter shows (for example the time stamp the
    /// relative times of a graph start from).
    /// </summary>
    public interface ISourceDataProvider
    {
        /// <summary>Returns the first value of the source data, or null when there is none.</summary>
        object TryGetSourceDataStart();
    }
}
