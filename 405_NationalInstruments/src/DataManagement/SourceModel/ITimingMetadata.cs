namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Metadata of when a data item was acquired.
    /// </summary>
    public interface ITimingMetadata
    {
        /// <summary>
        /// Gets the acquisition timestamp of the first data value.
        /// </summary>
        PrecisionDateTime Timestamp { get; }
    }
}
