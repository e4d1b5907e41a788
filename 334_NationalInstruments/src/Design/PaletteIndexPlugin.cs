using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;
using NationalInstruments.Search;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Indexes the palette. Plug-in work is always performed on the UI Thread.
    /// </summary>
    [Export(typeof(IndexGeneratorNonPersistent))]
    [IndexMetadata("Palette::All", "{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}")]
    public class PaletteIndexPlugin : IndexGeneratorNonPersistent, IPaletteObserver
    {
        /// <summary>
        /// Starts dirty so that the first update reads shortcuts from preferences before any
        /// document is built.
        /// </summary>
        private bool _isShortcutDirty = true;
        /// <summary>
        /// Filled by palette observer callbacks and drained on the next index update; a non-empty
        /// queue forces an update even when every palette is already cached.
        /// </summary>
        private readonly Queue<IndexDoc> _updatedIndex = new Queue<IndexDoc>();
        /// <summary>
        /// Weak references let a palette be collected; a dead entry later turns into a delete of
        /// its whole group.
        /// </summary>
        private readonly List<WeakReference> _indexBuiltPalettes = new List<WeakReference>();
        /// <summary>
        /// Keeps each palette's groupId after its target is collected, so the delete document can
        /// still name the group.
        /// </summary>
        private readonly Dictionary<WeakReference, string> _paletteToIdMap = new Dictionary<WeakReference, string>();
        /// <summary>
        /// Shortcuts already written to the index, by palette identifier; the next update is diffed
        /// against these.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, List<string>>> _indexedShortcutsForPalette = new Dictionary<string, Dictionary<string, List<string>>>();

        /// <summary>
        /// Gets if there are queued palette changes that have not been indexed yet.
        /// </summary>
        private bool IsPaletteDirty
        {
            get
            {
                return _updatedIndex.Any();
            }
        }

        /// <summary>
        /// Gets if quickDropModel is dirty or not.
        /// </summary>
        internal bool IsShortcutDirty
        {
            get
            {
                return this._isShortcutDirty;
            }

            set
            {
                _isShortcutDirty = value;
            }
        }

        /// <summary>
        /// Returns the CompositionHost as an import. This should be set manually when created in a test scenario
        /// </summary>
        [Import(typeof(ICompositionHost))]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets or sets the palette controller import.
        /// </summary>
        /// <remarks>
        /// This should be set manually when created in a test scenario.
        /// </remarks>
        [Import(typeof(PaletteController))]
        public PaletteController PaletteController { get; set; }

        /// <summary>
        /// QuickDropModel.
        /// </summary>
        [Import(typeof(QuickDropModel))]
        public QuickDropModel QuickDropModel { get; set; }

        /// <summary>
        /// Gets the palette base string that will be used as part of the limited search requests.
        /// </summary>
        protected virtual string LimitToPaletteBase
        {
            get
            {
                // When null or empty, every palette in the options is indexed; otherwise only the
                // palette whose identifier equals this value.
                return null;
            }
        }

        /// <inheritdoc/>
        public override Task<IndexUpdateCollection> GetIndexUpdateAsync(IDictionary<string, object> indexOptions, CancellationToken cancellationToken)
        {
            var updateDocList = new List<IndexDoc>();
            var palettesToSearch = GetPalettesToSearch(indexOptions);

            // Initially we will index all of the palettes, or there could be a new palette appeared on the palette element list or shortcuts updated
            if (!ArePaletteIndexCached(palettesToSearch) || IsPaletteDirty || IsShortcutDirty)
            {
                if (IsShortcutDirty)
                {
                    // Shortcuts are reloaded before the palette loop so that new palettes and
                    // shortcut diffs both see the current preferences.
                    QuickDropModel.ReadShortcutsFromPreference();
                    IsShortcutDirty = false;
                }

                var paletteIdentifiersToUpdate = new HashSet<string>();

                foreach (var palette in palettesToSearch)
                {
                    // Palette already inside cached index
                    if (IsPaletteIndexCached(palette))
                    {
                        // Collect changes (and changes caused by news shortcuts)
                        paletteIdentifiersToUpdate.Add(palette.PaletteIdentifier);
                    }
                    else
                    {
                        // Need to create full new index for a new palette
                        updateDocList.AddRange(DocumentsForNewPalette(palette));
                        paletteIdentifiersToUpdate.Add(palette.PaletteIdentifier);
                    }
                }

                // collect changes for known palettes
                foreach (string paletteIdentifier in paletteIdentifiersToUpdate)
                {
                    // The queue is drained by the first palette processed, so queued changes show
                    // up once and are not repeated for each palette.
                    updateDocList.AddRange(GetDocumentsToUpdateIndex(paletteIdentifier));
                }

                // remove derouted palettes
                updateDocList.AddRange(this.DocumentsToRemoveIndexForInvalidPalette);
            }

            // Unchanged is reported only when no document was produced in this pass.
            return Task.FromResult(new IndexUpdateCollection(updateDocList.Any() ? UpdateStatus.Success : UpdateStatus.Unchanged, updateDocList));
        }

        private bool ArePaletteIndexCached(IEnumerable<Palette> palettes)
        {
            return palettes.All(IsPaletteIndexCached);
        }

        // returns the changed IndexDoc instances since last query
        private IEnumerable<IndexDoc> GetDocumentsToUpdateIndex(string paletteIdentifier)
        {
            var updatedDocs = new List<IndexDoc>();

            // Dequeue stored document that need to be changed (newly inserted etc.)
            if (this._updatedIndex != null)
            {
                // Every queued document is taken, whatever palette it belongs to, so this call
                // leaves the queue empty.
                while (this._updatedIndex.Any())
                {
                    updatedDocs.Add(this._updatedIndex.Dequeue());
                }
            }

            // Get Node shortcuts that has to be reindexed
            var nodeShortcuts = this.GetUpdatedNodeShortcuts(paletteIdentifier);

            // Renew shortcuts for updated Nodes
            if (nodeShortcuts.Count > 0)
            {
                foreach (WeakReference indexBuiltPalette in this._indexBuiltPalettes)
                {
                    if (indexBuiltPalette.IsAlive && indexBuiltPalette.Target is Palette palette && palette.PaletteIdentifier == paletteIdentifier)
                    {
                        foreach (var paletteElement in palette.PaletteElements)
                        {
                            // Only elements whose shortcuts changed get a Modify document; a
                            // removed element gets an empty list, which rebuilds it with no
                            // shortcut fields.
                            if (nodeShortcuts.TryGetValue(paletteElement.UniqueId, out var shortcutsListForNode))
                            {
                                var updateDoc = this.GenerateDocumentForPaletteElement(paletteElement);
                                updateDoc.Policy = UpdatePolicy.Modify;
                                this.InsertShortcutsToDocument(updateDoc, shortcutsListForNode);
                                updatedDocs.Add(updateDoc);
                            }
                        }
                    }
                }

                // Mark new shortcuts as used
                this._indexedShortcutsForPalette[paletteIdentifier] = CloneShortcuts(QuickDropModel.GetShortcutsForPalette(paletteIdentifier));
            }

            return updatedDocs;
        }

        private Dictionary<string, List<string>> CloneShortcuts(Dictionary<string, List<string>> source)
        {
            return source.ToDictionary(shortcut => shortcut.Key, shortcut => new List<string>(shortcut.Value));
        }

        // Remove index for elements that the palette has been derouted or removed from this Index
        private IEnumerable<IndexDoc> DocumentsToRemoveIndexForInvalidPalette
        {
            get
            {
                var deleteIndexDocs = new List<IndexDoc>();
                // ToArray lets dead entries be removed from the list while it is being iterated.
                foreach (var indexBuiltPalette in this._indexBuiltPalettes.ToArray())
                {
                    if (!indexBuiltPalette.IsAlive)
                    {
                        var indexDoc = new IndexDoc();
                        // One delete keyed on groupId removes every document of the collected
                        // palette, since each element document carries that field.
                        indexDoc.Add(new IndexField("groupId", this._paletteToIdMap[indexBuiltPalette]));
                        indexDoc.Policy = UpdatePolicy.Delete;
                        deleteIndexDocs.Add(indexDoc);
                        this._indexBuiltPalettes.Remove(indexBuiltPalette);
                        this._paletteToIdMap.Remove(indexBuiltPalette);
                    }
                }

                return deleteIndexDocs;
            }
        }

        private IEnumerable<Palette> GetPalettesToSearch(IDictionary<string, object> indexOptions)
        {
            if (indexOptions.TryGetValue(SearchIndexQueryOptions.PalettesToSearch, out object paletteObj))
            {
                // A value of the wrong type gives no palettes; a missing key gives none too.
                if (!(paletteObj is IEnumerable<Palette>))
                {
                    yield break;
                }

                var palettes = (IEnumerable<Palette>)paletteObj;
                foreach (var palette in palettes.Where(palette => string.IsNullOrEmpty(LimitToPaletteBase) || LimitToPaletteBase == palette.PaletteIdentifier))
                {
                    yield return palette;
                }
            }
        }

        // Find changed shortcuts and compare to the indexed shortcuts.
        // We collect changes on a per palette basis (merging is not allowed)
        private Dictionary<string, List<string>> GetUpdatedNodeShortcuts(string paletteIdentifier)
        {
            var referenecShortcuts = QuickDropModel.GetShortcutsForPalette(paletteIdentifier);

            IEnumerable<KeyValuePair<string, List<string>>> addedNodeShortcuts;
            IEnumerable<string> elementIdTobeRemoved;

            // If index for this palette exist
            if (_indexedShortcutsForPalette.TryGetValue(paletteIdentifier, out var cachedShortcuts))
            {
                // pick out newly added ones
                addedNodeShortcuts = referenecShortcuts.Except(cachedShortcuts, new ShortcutsMapComparer());

                // construct tombstones for all removed shortcuts
                elementIdTobeRemoved = cachedShortcuts.Keys.Except(referenecShortcuts.Keys);
            }
            else
            {
                addedNodeShortcuts = referenecShortcuts;
                elementIdTobeRemoved = Enumerable.Empty<string>();
            }

            var nodeShortcuts = new Dictionary<string, List<string>>();
            nodeShortcuts.AddRange(addedNodeShortcuts);

            // Create list for elements tombstone
            nodeShortcuts.AddRange(elementIdTobeRemoved.Select(ele => new KeyValuePair<string, List<string>>(ele, new List<string>())));

            return nodeShortcuts;
        }

        private bool IsPaletteIndexCached(Palette palette)
        {
            return _indexBuiltPalettes.Any(indexBuiltPalette => indexBuiltPalette.IsAlive && indexBuiltPalette.Target == palette);
        }

        private IEnumerable<IndexDoc> DocumentsForNewPalette(Palette palette)
        {
            var updateDocList = new List<IndexDoc>();

            // Weak reference to allow GC collection of a Palette
            var paletteAsWeakRef = new WeakReference(palette);
            _paletteToIdMap[paletteAsWeakRef] = palette.Identifier.ToString();
            _indexBuiltPalettes.Add(paletteAsWeakRef);

            // Call back to the plugin will occur on UI Thread
            palette.NotificationManager.AddObserver(null, this);

            var uniqueIdGenerated = new HashSet<string>();

            foreach (var element in ((PaletteElementCategory)palette.TopElement).FindDisplayDescendantsBreadthFirst().Where(element => !(element is PaletteElementRoot)))
            {
                // An element reached twice in the breadth-first walk is indexed only once, keyed
                // by UniqueId.
                if (uniqueIdGenerated.Add(element.UniqueId))
                {
                    var indexDoc = this.GenerateDocumentForPaletteElement(element);

                    var shortcutsForPaletteElement = QuickDropModel.GetShortcutsForPaletteElement(palette.PaletteIdentifier, element.UniqueId);
                    if (!shortcutsForPaletteElement.Any())
                    {
                        // When nothing is stored under the UniqueId, shortcuts stored under
                        // ElementId are tried instead.
                        shortcutsForPaletteElement = QuickDropModel.GetShortcutsForPaletteElement(palette.PaletteIdentifier, element.ElementId);
                    }

                    this.InsertShortcutsToDocument(indexDoc, shortcutsForPaletteElement);

                    updateDocList.Add(indexDoc);
                }
            }

            return updateDocList;
        }

        private IndexDoc GenerateDocumentForPaletteElement(PaletteElement paletteElement)
        {
            var doc = new IndexDoc(paletteElement.Display, paletteElement.UniqueId);

            doc.Add(new IndexField("content_substringheadandfull", paletteElement.Display));
            doc.Add(new IndexField("content_substringheadandfull", paletteElement.ShortName));
            doc.Add(new IndexField(FieldName.ElementId, paletteElement.ElementId));

            if (paletteElement.Palette is Palette palette)
            {
                doc.Add(new IndexField(FieldName.PaletteIdentifier, palette.PaletteIdentifier));

                // Should just use a palette's GUID
                var indexId = palette.Identifier.ToString();
                // groupId ties each element to its palette's GUID so the whole palette can be
                // deleted together.
                doc.Add(new IndexField("groupId", indexId));
            }

            var tags = paletteElement.Synonyms;
            if (tags != null)
            {
                foreach (var tag in tags)
                {
                    doc.Add(new IndexField("content_headmatch", tag));
                }
            }

            // Rank headers lower with negative boost
            if (paletteElement is PaletteElementCategory)
            {
                // Categories are ranked below leaf items and carry no IsPaletteLeaf marker.
                doc.Boost = -10;
            }
            else
            {
                doc.Add(new IndexField(FieldName.IsPaletteLeaf, "IsPaletteLeaf"));
            }

            return doc;
        }

        private void InsertShortcutsToDocument(IndexDoc indexDoc, IEnumerable<string> shortcuts)
        {
            // Add Node Shortcuts
            foreach (string shortcut in shortcuts)
            {
                // Search term (substring index for partial matching)
                var shortcutIndexField = new IndexField("content_substringheadandfull", shortcut);
                // Boosted fields make shortcut matches rank above plain name matches.
                shortcutIndexField.Boosted = true;
                indexDoc.Add(shortcutIndexField);

                // Data field for cached shortcuts map
                indexDoc.Add(new IndexField(FieldName.Shortcut, shortcut));
            }
        }

        /// <inheritdoc />
        public void PaletteItemPropertyChanged(PaletteElement item, string propertyName)
        {
            // Only Display changes trigger a reindex; other property changes are ignored.
            if (propertyName.Equals(nameof(PaletteElement.Display)))
            {
                var updatedDoc = this.GenerateDocumentForPaletteElement(item);
                updatedDoc.Policy = UpdatePolicy.Modify;
                _updatedIndex.Enqueue(updatedDoc);
            }
        }

        /// <inheritdoc />
        public void PaletteItemAdded(PaletteElement owner, PaletteElement newChild, int insertedAtIndex) => PaletteItemsAdded(owner, new[] { newChild });

        /// <inheritdoc />
        public void PaletteItemRemoved(PaletteElement owner, PaletteElement oldChild) => PaletteItemsRemoved(owner, new[] { oldChild });

        /// <summary>Indexes the children added to a palette element.</summary>
        public void PaletteItemsAdded(PaletteElement owner, IEnumerable<PaletteElement> addedChildren)
        {
            this.HandlePaletteItemChildrenUpdate(addedChildren, UpdatePolicy.Insert);
        }

        /// <summary>Takes the children removed from a palette element out of the index.</summary>
        public void PaletteItemsRemoved(PaletteElement owner, IEnumerable<PaletteElement> removedChildren)
        {
            this.HandlePaletteItemChildrenUpdate(removedChildren, UpdatePolicy.Delete);
        }

        /// <summary>
        /// Helper to add/update/delete/children updates to IndexGenerator.
        /// </summary>
        private void HandlePaletteItemChildrenUpdate(IEnumerable<PaletteElement> children, UpdatePolicy policy)
        {
            foreach (var paletteElement in children)
            {
                this.HandlePaletteItemChildUpdate(paletteElement, policy);
            }
        }

        /// <summary>
        /// Helper method to handle a palette change for an item's child element.
        /// </summary>
        private void HandlePaletteItemChildUpdate(PaletteElement updatedChild, UpdatePolicy updatePolicy)
        {
            var updateDoc = this.GenerateDocumentForPaletteElement(updatedChild);
            updateDoc.Policy = updatePolicy;

            _updatedIndex.Enqueue(updateDoc);
        }

        private sealed class ShortcutsMapComparer : IEqualityComparer<KeyValuePair<string, List<string>>>
        {
            public bool Equals(KeyValuePair<string, List<string>> x, KeyValuePair<string, List<string>> y)
            {
                return x.Key.Equals(y.Key) && x.Value.SequenceEqual(y.Value);
            }

            public int GetHashCode(KeyValuePair<string, List<string>> obj)
            {
                // The pair's default hash is used, so Except in GetUpdatedNodeShortcuts decides
                // equality through this hash together with Equals.
                return obj.GetHashCode();
            }
        }
    }
}
