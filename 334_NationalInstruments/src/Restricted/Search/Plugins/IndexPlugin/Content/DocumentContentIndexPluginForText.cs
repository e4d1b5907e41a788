using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The plugin that indexes document text content
    /// </summary>
    [Export(typeof(NationalInstruments.Search.IndexGeneratorNonPersistent))]
    [NationalInstruments.Search.IndexMetadataAttribute(DocumentTextContentCategoryId, typeof(NationalInstruments.Search.Plugins.Resources.LocalizedStrings), "DocumentId", "{823C210B-5109-4591-BD22-5BEBF4A381C0}")]
    public class DocumentContentIndexPluginForText : DocumentContentIndexPlugin
    {
        /// <summary>
        /// The identifier for the Document Text heading in the search API consumer (LabVIEW).
        /// </summary>
        public const string DocumentTextContentCategoryId = "Document Text Content";

        /// <summary>
        /// Create the specific index generator instance
        /// </summary>
        protected override DocumentIndexer CreateDocumentIndexer()
        {
            // Text and Object plugins share the same DocumentId metadata and differ only in the
            // category and the indexer they create.
            return new DocumentTextIndexer();
        }       
    }    
}
