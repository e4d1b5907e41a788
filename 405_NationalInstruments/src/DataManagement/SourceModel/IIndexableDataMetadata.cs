namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Metadata for data the supports direct indexing and retrieving without loading all values.
    /// </summary>
    public interface IIndexableDataMetadata
    {
        /// <summary>
        /// Gets the length of indexable data.
        /// </summary>
        int Length { get; }
    }
}
