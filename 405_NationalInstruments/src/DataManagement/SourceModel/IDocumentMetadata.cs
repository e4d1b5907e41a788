namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Defines how an object is persisted in Data Manager.
    /// </summary>
    public interface IDocumentMetadata
    {
        /// <summary>
        /// Gets the persistence identifier.
        /// </summary>
        string DocumentTypeIdentifier { get; }
    }
}
