namespace NationalInstruments.DataManagement.SourceModel
{
    /// <inheritdoc cref="ISourceMetadata"/>
    public sealed class SourceMetadata : ISourceMetadata
    {
        ///  <summary>
        /// Initializes a new instance of the <see cref="SourceMetadata"/> class.
        ///  </summary>
        ///  <param name="source">The relative source path of the underlying source model.</param>
        /// <param name="documentTypeIdentifier">The document type identifier of the underlying source model.</param>
        public SourceMetadata(string source, string documentTypeIdentifier)
        {
            // Both values are stored as given with no checks, so null or empty strings pass
            // through to callers.
            Source = source;
            DocumentTypeIdentifier = documentTypeIdentifier;
        }
        /// <summary>
        /// Gets the relative path of the underlying source model.
        /// </summary>
        public string Source { get; }
        /// <summary>
        /// Gets the document type identifier used to create instance of the underlying source model.
        /// </summary>
        public string DocumentTypeIdentifier { get; }
    }
}
