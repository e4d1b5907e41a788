using NationalInstruments.Search;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Search.Plugins.Resources;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Indexing plugin for indexing files in Project
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata(ProjectFileCategoryId, typeof(LocalizedStrings), "FilesPaneId", "{C4421260-2122-48A1-B7A8-3910667D2D0A}", 0.4D)]
    public class ProjectFileIndexPlugin : IndexGeneratorNonPersistent
    {
        /// <summary>
        /// IndexMetadataAttribute category Id.
        /// </summary>
        public const string ProjectFileCategoryId = "Project Files";

        /// <summary>
        /// Host that this is associate with.
        /// This is exported so that unit tests can fake it out.
        /// </summary>
        [Import(typeof(ICompositionHost))]
        public ICompositionHost Host
        {
            get;
            set;
        }

        /// <summary>
        /// Starts the IndexGenerator startup process.
        /// </summary>
        /// <remarks>Process index update information on a worker thread.</remarks>
        /// <param name="indexOptions">Information about the indexeding update. See Search.IndexOptionKey</param>
        /// <param name="cancellationToken">Cancellation token that is typically from an operation that owns this operation.</param>
        /// <returns>Task with result of index object.</returns>
        public override Task<IndexUpdateCollection> GetIndexUpdateAsync(IDictionary<string, object> indexOptions, CancellationToken cancellationToken)
        {
            // CheckAccess returns true on the UI thread, so this asserts the update is built on a
            // worker thread, since gathering file updates may be slow.
            Log.Assert(19265767, !Host.CheckAccess(), "GetIndexUpdateAsync must be called from the non UI thread");
            // File indexing has no project document indexer of its own; it reuses the shared
            // static helper on ProjectContentIndexPlugin with the same options.
            return ProjectContentIndexPlugin.GetFileIndexUpdateAsync(indexOptions);
        }
    }
}
