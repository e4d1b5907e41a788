using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Search;
using NationalInstruments.Search.Plugins.Resources;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Indexing plugin for providing project index
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata(ProjectObjectContentCategoryId, typeof(LocalizedStrings), "ProjectId", "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}")]
    [PartMetadata("CodeReadiness", CodeReadiness.Release)]
    public class ProjectContentIndexPluginForObject : ProjectContentIndexPlugin
    {
        /// <summary>
        /// IndexMetadataAttribute category Id.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]
        public const string ProjectObjectContentCategoryId = "Project Object Content";

        /// <summary>
        /// The "Object" value must match the literal passed to GetIndexCacheExtension for the
        /// object cache extension, so rename both together.
        /// </summary>
        internal const string ObjectIndexType = "Object";

        internal override string IndexType
        {
            get { return ObjectIndexType; }
        }

        /// <summary>
        /// Create a document indexer that indexes each property value.
        /// </summary>
        protected override DocumentIndexer CreateDocumentIndexer()
        {
            // Create a document object indexer.
            return new DocumentObjectIndexer();
        }

    }
}
