using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.Logging;
using NationalInstruments.Search;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The base of the project content index plug-ins: indexes the contents of every file of the project given as the
    /// search root. A file whose model is loaded is indexed from the model, so edits are found at once; the others are
    /// loaded through the exported <see cref="IEnvoyLoader"/> (when there is one) and their documents kept until the
    /// file is recorded dirty (<see cref="SearchableDirtyFileInfo"/>) or the project closes.
    /// </summary>
    public abstract class ProjectContentIndexPlugin : ContentIndexPlugin
    {
        /// <summary>
        /// The extension of the index cache files kept beside a project (the project explorer hides them).
        /// </summary>
        private const string IndexCacheExtension = ".lvindexcache";

        private readonly object _lock = new object();
        private readonly Dictionary<QualifiedName, IList<IndexDoc>> _documentsByFile = new Dictionary<QualifiedName, IList<IndexDoc>>();
        private Project _indexedProject;

        /// <summary>
        /// Gets or sets the files of the project whose index is out of date.
        /// </summary>
        [Import]
        public SearchableDirtyFileInfo DirtyFileInfo { get; set; }

        /// <summary>
        /// Gets the kind of index the plug-in makes ("Text" or "Object"); it names its cache file.
        /// </summary>
        internal abstract string IndexType { get; }

        /// <summary>
        /// Gets the extension of the cache file of an index type, added to the project's name.
        /// </summary>
        /// <param name="indexType">The index type.</param>
        /// <returns>The extension.</returns>
        public static string GetIndexCacheExtension(string indexType)
        {
            return "." + indexType + IndexCacheExtension;
        }

        /// <summary>
        /// Indexes the files of the project given as the search root, for the files pane: one document a file, titled
        /// with its name, whose target is its absolute name and whose group id is empty.
        /// </summary>
        /// <param name="indexOptions">The index options holding the search root.</param>
        /// <returns>The index update.</returns>
        public static Task<IndexUpdateCollection> GetFileIndexUpdateAsync(IDictionary<string, object> indexOptions)
        {
            var documents = new List<IndexDoc>();
            if (GetSearchRoot(indexOptions) is Project project)
            {
                foreach (var envoy in project.GetAllFilesInProject())
                {
                    var document = new IndexDoc(envoy.Name.Last, envoy.GetEncodedAbsoluteName());
                    document.Add(new IndexField("groupId", string.Empty));
                    document.Add(new IndexField("categoryTitle", project.ProjectFileName ?? string.Empty));
                    document.Add(new IndexField("resultFullDisplayName", envoy.MakeRelativeDependencyName().ToUserVisibleString()));
                    documents.Add(document);
                }
            }
            return Task.FromResult(new IndexUpdateCollection(UpdateStatus.Create, documents));
        }

        /// <inheritdoc />
        public override async Task<IndexUpdateCollection> GetIndexUpdateAsync(IDictionary<string, object> indexOptions, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var project = GetSearchRoot(indexOptions) as Project;
            if (project == null)
            {
                return new IndexUpdateCollection(UpdateStatus.Create, new List<IndexDoc>());
            }

            SearchEventSource.Log.GenerateProjectIndexStart(project);
            lock (_lock)
            {
                if (_indexedProject != project)
                {
                    _documentsByFile.Clear();
                    _indexedProject = project;
                }
            }
            var dirtyFiles = DirtyFileInfo?.TakeDirtyFiles(this) ?? new List<NameAndDirtyFileStatus>();
            SearchEventSource.Log.FoundDirtyEnvoysForIndexType(IndexType, dirtyFiles);
            var dirtyNames = new HashSet<QualifiedName>(dirtyFiles.Select(file => file.Name));

            var files = project.GetAllFilesInProject().Where(SearchProjectHelper.IsValidEnvoyForSearch).ToList();
            SearchEventSource.Log.LoadAndTraverseAllEnvoysStart(files);
            var documentsByFile = new Dictionary<QualifiedName, IList<IndexDoc>>();
            foreach (var envoy in files)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var name = envoy.MakeAbsoluteQualifiedName();
                IList<IndexDoc> documents;
                if (envoy.ReferenceDefinition != null)
                {
                    documents = DocumentIndexer.GenerateIndexDocForEnvoy(envoy, envoy).ToList();
                }
                else
                {
                    bool cached;
                    lock (_lock)
                    {
                        cached = _documentsByFile.TryGetValue(name, out documents);
                    }
                    if (!cached || dirtyNames.Contains(name))
                    {
                        documents = await LoadAndIndexAsync(envoy).ConfigureAwait(false);
                    }
                }
                documentsByFile[name] = documents;
            }
            SearchEventSource.Log.LoadAndTraverseAllEnvoysStop();

            lock (_lock)
            {
                // Files that left the project leave the index with them.
                _documentsByFile.Clear();
                foreach (var entry in documentsByFile)
                {
                    _documentsByFile.Add(entry.Key, entry.Value);
                }
            }
            SearchEventSource.Log.GenerateProjectIndexStop(project);
            return new IndexUpdateCollection(UpdateStatus.Create, documentsByFile.Values.SelectMany(documents => documents).ToList());
        }

        /// <summary>
        /// Forgets the documents of a project that is closing.
        /// </summary>
        /// <param name="project">The project.</param>
        public void OnProjectClosing(Project project)
        {
            lock (_lock)
            {
                if (_indexedProject == project)
                {
                    _documentsByFile.Clear();
                    _indexedProject = null;
                }
            }
        }

        private async Task<IList<IndexDoc>> LoadAndIndexAsync(Envoy envoy)
        {
            var loader = Host?.GetSharedExportedValueOrDefault<IEnvoyLoader>();
            if (loader == null)
            {
                return new List<IndexDoc>();
            }
            try
            {
                using (var result = await loader.LoadAsync(envoy, Host).ConfigureAwait(false))
                {
                    return DocumentIndexer.GenerateIndexDocForEnvoy(result.RootForSearch, envoy).ToList();
                }
            }
            catch (System.Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                SearchEventSource.Log.SearchProjectFileFailed(envoy, e);
                return new List<IndexDoc>();
            }
        }
    }
}
