/*
 * Builds a full index update from the element stored under the search-root key of the index
 * options. When that root is an Element, the subclass's lazily created DocumentIndexer yields
 * documents for it and its service scoping envoy, and cancellation is checked between them.
 * Otherwise the update is empty. The result is marked as a create and comes back already
 * completed.
 */
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Search;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// The common plugin for document content
    /// </summary>
    public abstract class DocumentContentIndexPlugin : ContentIndexPlugin
    {
        /// <summary>
        /// Implementation of IndexGeneratorNonPersistent
        /// This is called when the index update should be regenerated
        /// </summary>
        /// <param name="indexOptions"></param>
        /// <param name="cancellationToken"></param>
        public override Task<IndexUpdateCollection> GetIndexUpdateAsync
            (IDictionary<string, object> indexOptions, CancellationToken cancellationToken)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var indexDocs = new List<IndexDoc>();
            var searchRoot = GetSearchRoot(indexOptions);

            // A missing, null or non-Element root, or null options, skips indexing and still
            // yields an empty create update.
            if (searchRoot is Element documentRoot)
            {
                var docIndexer = DocumentIndexer;

                foreach (var document in docIndexer.GenerateIndexDocForDocumentEditorRoot(
                    documentRoot, documentRoot.ServiceScopingEnvoy!))
                {
                    // Checking per yielded document stops a long enumeration midway, dropping
                    // everything collected so far.
                    cancellationToken.ThrowIfCancellationRequested();

                    indexDocs.Add(document);
                }
            }
            
            var indexUpdate = new IndexUpdateCollection(UpdateStatus.Create, indexDocs);
            // All the work ran synchronously on the caller's thread before this returns.
            return Task.FromResult(indexUpdate);
        }
    }
}
