namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Metadata view for SymbolsExportMetadataAttribute. 
    /// </summary>
    public interface ISymbolsExportMetadata
    {
        /// <summary>
        /// Gets the name of the namespace in which the symbols are defined.
        /// </summary>
        string NamespaceName { get; }
    }
}
