using NationalInstruments.Composition;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The abstract plugin that generates an index based on the contents of the editor
    /// </summary>
    public abstract class ContentIndexPlugin : IndexGeneratorNonPersistent
    {
        /// <summary>
        /// This is created lazily by the DocumentIndexer property and not synchronized, so
        /// concurrent first access could create two instances.
        /// </summary>
        private DocumentIndexer? _documentIndexer;

#pragma warning disable CA1707
        /// <summary>
        /// This is the key callers must use in the index options to pass the element to search.
        /// </summary>
        internal static readonly string SearchRoot = "SearchRoot";
#pragma warning restore CA1707

        /// <summary>
        /// Create the specific index generator instance
        /// </summary>
        protected abstract DocumentIndexer CreateDocumentIndexer();

        /// <summary>
        /// The index generator, created on first use
        /// </summary>
        protected DocumentIndexer DocumentIndexer
        {
            // Derived classes build the indexer once per plugin instance; later calls reuse it.
            get { return _documentIndexer ?? (_documentIndexer = CreateDocumentIndexer()); }
        }

        /// <summary>
        /// Get the search root from the dictionary
        /// </summary>
        /// <param name="indexOptions"></param>
        internal static object? GetSearchRoot(IDictionary<string, object> indexOptions)
        {
            object searchRoot;
            // This returns null for null options or a missing key, rather than throwing.
            return indexOptions != null && indexOptions.TryGetValue(SearchRoot, out searchRoot) ? searchRoot : null;
        }

        /// <summary>
        /// MEF host
        /// </summary>
        [Import(typeof(NationalInstruments.Composition.ICompositionHost))]
        public NationalInstruments.Composition.ICompositionHost? Host  { get; set; }
    }
}
