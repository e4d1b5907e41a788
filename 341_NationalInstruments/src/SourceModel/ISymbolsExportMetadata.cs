using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents export metadata about exported symbols.
    /// </summary>
    [MetadataViewImplementation(typeof(SymbolsExportMetadataImplementation))]
    internal interface ISymbolsExportMetadata
    {
        /// <summary>
        /// Gets the name of the namespace the symbols belong to.
        /// </summary>
        string NamespaceName { get; }
    }
}
