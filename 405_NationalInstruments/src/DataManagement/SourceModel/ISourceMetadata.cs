namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Metadata of where a data item came from.
    /// </summary>
    public interface ISourceMetadata
    {
        /// <summary>
        /// Gets the unique source id of where the data came from (e.g. CDAQ1Mod1/0:15, or the name of a document).
        /// </summary>
        string Source { get; }

        /// <summary>
        /// Gets the type of document that produced the data.
        /// </summary>
        string DocumentTypeIdentifier { get; }
    }
}
