using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The plugin that indexes document object content
    /// </summary>
    [Export(typeof(NationalInstruments.Search.IndexGeneratorNonPersistent))]
    [NationalInstruments.Search.IndexMetadataAttribute(DocumentObjectContentCategoryId, typeof(NationalInstruments.Search.Plugins.Resources.LocalizedStrings), "DocumentId", "{823C210B-5109-4591-BD22-5BEBF4A381C0}")]
    [PartMetadata("CodeReadiness", NationalInstruments.Core.CodeReadiness.Prototype)]
    public class DocumentContentIndexPluginForObject : DocumentContentIndexPlugin
    {
        /// <summary>
        /// The identifier for the Document Object heading in the search API consumer (LabVIEW).
        /// </summary>
        public const string DocumentObjectContentCategoryId = "Document Object Content";

        /// <summary>
        /// Create the specific index generator instance
        /// </summary>
        protected override DocumentIndexer CreateDocumentIndexer()
        {
            // This plugin is marked Prototype readiness through the part metadata, so it may not
            // be loaded in every configuration.
            return new DocumentObjectIndexer();
        }       
    }    
}
