using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The index plugin for Project and Project content
    /// </summary>
    internal sealed class ProjectDocumentTextIndexer : DocumentTextIndexer
    {
        /// <summary>
        /// The additional search category to generate the index data
        /// </summary>
        protected override SearchStyleTypes SearchStyleTypes
        {
            // This is a flags combination, so project content is indexed for both the Text and the
            // Project styles.
            get { return SearchStyleTypes.Text | SearchStyleTypes.Project; }
        }
    }
}
