using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.Logging;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The base class of document and project source indexer.
    /// </summary>
    public abstract class DocumentIndexer
    {
        /// <summary>
        /// Gets the search style type on different source indexers.
        /// </summary>
        protected abstract SearchStyleTypes SearchStyleTypes { get; }

        /// <summary>
        /// Element indexer on different envoy.
        /// It will return a sequence which contains all <see cref="IndexDoc"/>s from a specified content element.
        /// </summary>
        /// <param name="element">Element unit in editor root.</param>
        /// <param name="envoy">The envoy where the element is.</param>
        /// <param name="editorRootDisplayName">Title of DocEditorRoot.</param>
        protected abstract IEnumerable<IndexDoc> ElementIndexer(global::NationalInstruments.SourceModel.Content element, Envoy envoy, string editorRootDisplayName);

        /// <summary>
        /// Gets the display name of the specific editor root.
        /// </summary>
        /// <param name="editorRoot">The editor Root element.</param>
        /// <returns>The editor root's display name in brackets, or the display name unchanged if it is empty.</returns>
        protected string GetEditorDisplayNameForEditorRoot(Element editorRoot)
        {
            string editorRootDisplayName = editorRoot.GetEditorRootDisplayName();
            if (!string.IsNullOrEmpty(editorRootDisplayName))
            {
                // A name like "Main" becomes "[Main]"; null or empty is returned as is.
                return $"[{editorRootDisplayName}]";
            }

            return editorRootDisplayName;
        }

        /// <summary>
        /// Gets the display name of the specific element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The element's instanceName or the element's name if the instanceName is empty.</returns>
        protected string GetElementName(Element element)
        {
            // The instance name wins when set; otherwise the documentation name is used, which may
            // itself be empty.
            return string.IsNullOrEmpty(element.Documentation.InstanceName) ? element.Documentation.Name : element.Documentation.InstanceName;
        }

        /// <summary>
        /// For each editor root, generate a sequence of instances of <see cref="IndexDoc"/> by using the specific indexing method which has implemented on the subclass.
        /// </summary>
        /// <param name="documentEditorRoot">The editorRoot is being indexed, which is a parameter pass to the subclass indexing method. </param>
        /// <param name="envoy"> The envoy which needs to be indexed. </param>
        public IEnumerable<IndexDoc> GenerateIndexDocForDocumentEditorRoot(Element documentEditorRoot, Envoy envoy)
        {
            // The lock manager lives while the caller enumerates, and is released only when
            // enumeration ends or is disposed.
            using (var lockManager = new SourceModelHierarchyLockingManager())
            {
                SearchEventSource.Log.GenerateIndexForEnvoy(envoy.Name);

                var documentEditorRootDisplayName = this.GetEditorDisplayNameForEditorRoot(documentEditorRoot);
                // Which contents are indexed depends on the subclass search style types.
                var contents = documentEditorRoot.GetSearchableContents(lockManager, this.SearchStyleTypes);
                foreach (var content in contents)
                {
                    var indexDocs = this.ElementIndexer(content, envoy, documentEditorRootDisplayName);
                    foreach (var indexDoc in indexDocs)
                    {
                        yield return indexDoc;
                    }
                }
            }
        }

        /// <summary>
        /// For each editor root under rootForSearch, generate a sequence of instances of <see cref="IndexDoc"/> by using the specific indexing method which has implemented on the subclass.
        /// </summary>
        /// <param name="rootForSearch">
        ///     If rootForSearch is an editor root on an envoy, it will be indexed.
        ///     If rootForSearch is an envoy, all editor roots (if any) under this envoy will be indexed.
        /// </param>
        /// <param name="envoy"> The envoy which needs to be indexed. </param>
        public IEnumerable<IndexDoc> GenerateIndexDocForEnvoy(Element rootForSearch, Envoy envoy)
        {
            // A null root yields an empty sequence instead of throwing.
            if (rootForSearch != null)
            {
                using (SourceModelHierarchyLockingManager lockManager = new SourceModelHierarchyLockingManager())
                {
                    var editorRoots = rootForSearch.GetEditorRootElements(lockManager);
                    foreach (var editorRoot in editorRoots)
                    {
                        // Each editor root opens its own nested lock manager inside the outer one,
                        // for the life of that root's enumeration.
                        foreach (var indexDoc in GenerateIndexDocForDocumentEditorRoot(editorRoot, envoy))
                        {
                            yield return indexDoc;
                        }
                    }
                }
            }
        }
    }
}
