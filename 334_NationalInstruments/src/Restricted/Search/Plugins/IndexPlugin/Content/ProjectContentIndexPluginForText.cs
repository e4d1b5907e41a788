using NationalInstruments.Search;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Search.Plugins.Resources;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Text index plugin for project content.
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata(ProjectTextContentCategoryId, typeof(LocalizedStrings), "ProjectId", "{7D4F3A7A-6D75-41B0-A74F-68855E59B94B}")]
    public class ProjectContentIndexPluginForText : ProjectContentIndexPlugin
    {
        /// <summary>
        /// IndexMetadataAttribute category Id.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]
        public const string ProjectTextContentCategoryId = "Project Text Content";

        /// <summary>
        /// The "Text" value must stay equal to the literal passed to GetIndexCacheExtension in
        /// UserSettingsSerializerProjectInformation, or that cache extension stops matching this
        /// index.
        /// </summary>
        internal const string TextIndexType = "Text";

        internal override string IndexType
        {
            get { return TextIndexType; }
        }

        /// <summary>
        /// Create a document indexer that indexes each property value.
        /// </summary>
        protected override DocumentIndexer CreateDocumentIndexer()
        {
            // Each property value is indexed as text here, while the object plugin uses
            // DocumentObjectIndexer for the same project content.
            return new ProjectDocumentTextIndexer();
        }
    }
}
