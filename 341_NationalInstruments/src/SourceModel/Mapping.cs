using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides a mapping between source models and mapped/cloned models.
    /// This enables merge scenarios where changes are made in the original
    /// source to be detected and made in the cloned models.
    /// </summary>
    /// <remarks>
    /// The term "mapped" model is used for a deep copy of the source model
    /// that is mapped to the original source model.
    /// </remarks>
    internal class Mapping : SystemModelContentBase, IAddStuffToMergeScripts, IFixupLinkedContent, ISystemModelContentPathCache
    {
        private const string ElementName = "Mapping";

        private readonly OwnerComponentCollection _components;
        ContentSet<Tree> _sources;
        ReadOnlySet<Tree> _readOnlySources;
        ContentDictionary<SystemModelContent, SystemModelContent> _map;
        ContentDictionary<SystemModelContent, SystemModelContent> _reverseMap;
        private readonly SystemModelContentPathCache _pathCache;

        /// <summary>
        /// A null product name is used by the parser; the product tree then comes back as a parsed
        /// component instead.
        /// </summary>
        protected Mapping(string productName) : base()
        {
            _map = new ContentDictionary<SystemModelContent, SystemModelContent>(this, MapProperty, true);
            _reverseMap = new ContentDictionary<SystemModelContent, SystemModelContent>(this, ReverseMapProperty, true);
            _components = new OwnerComponentCollection(this);

            _sources = ContentSet<Tree>.Create(this, SourcesProperty, true);
            _readOnlySources = new ReadOnlySet<Tree>(_sources);

            if (productName != null)
            {
                // The product tree must be the first Tree component, because Product returns the
                // first Tree in the components.
                AddComponent(new Tree(productName));
                OnComponentInserted(Product);
            }

            // The path cache is added after the product, so with a product name it sits second in
            // the component list.
            _pathCache = new SystemModelContentPathCache();
            AddComponent(_pathCache);
            OnComponentInserted(_pathCache);
        }

        /// <summary>
        /// Gets the name of the product tree in this mapping.
        /// </summary>
        public string ProductName
        {
            get
            {
                if (Product != null)
                {
                    return Product.Name;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, SystemModelNamespace.Namespace);

        [XmlParserFactoryMethod(ElementName, SystemModelCoreNamespaceSchema.ParsableNamespaceName)]
        public static Mapping Create(IElementCreateInfo elementCreateInfo)
        {
            var mapping = new Mapping(null);
            mapping.Initialize(elementCreateInfo);
            return mapping;
        }

        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Sources are handed to the manager only after the whole parse completes, when the
            // Owner and so the Manager can be resolved.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) =>
                {
                    ParseCompleteFixup(this);
                });
            }
        }

        private static void ParseCompleteFixup(Mapping mapping)
        {
            foreach (Tree tree in mapping._sources)
            {
                mapping.Manager.AddSource(tree, mapping);
            }
        }

        /// <summary>
        /// Gets a read only version of all source trees contained in this mapping.
        /// </summary>
        public ISet<Tree> Sources => _readOnlySources;

        /// <summary>
        /// Gets the product tree in this mapping.
        /// </summary>
        public Tree Product
        {
            get
            {
                // Null when there is no product tree, for example between parse-time creation and
                // loading the components.
                return _components.OfType<Tree>().FirstOrDefault();
            }
        }

        /// <summary>
        /// Gets the list of pairs of mapped content between sources and products
        /// </summary>
        public IEnumerable<KeyValuePair<SystemModelContent, SystemModelContent>> SourceProductPairs
        {
            get
            {
                return _map.AsEnumerable();
            }
        }

        /// <summary>
        /// Gets the mapped content that corresponds to the specified content
        /// </summary>
        public SystemModelContent FromSource(SystemModelContent content)
        {
            SystemModelContent result;
            if (content != null && _map.TryGetValue(content, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Gets the source content that corresponds to the specified mapped content
        /// </summary>
        public SystemModelContent ToSource(SystemModelContent content)
        {
            SystemModelContent result;
            if (content != null && _reverseMap.TryGetValue(content, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Gets a value indicating whether the specified content is a mapped source content
        /// </summary>
        public bool IsSourceMapped(SystemModelContent content)
        {
            return _map.ContainsKey(content);
        }

        /// <summary>
        /// Gets a value indicating whether the specified content is a mapped product content
        /// </summary>
        public bool IsProductMapped(SystemModelContent content)
        {
            return _reverseMap.ContainsKey(content);
        }

        /// <inheritdoc />
        public sealed override IEnumerable<Element> Components
        {
            get { return _components.AsEnumerable(); }
        }

        /// <summary>
        /// Adds a source to this mapping
        /// </summary>
        /// <param name="tree">Source tree to add</param>
        protected void AddSource(Tree tree)
        {
            // A product must exist before any source is added, because cloning writes into
            // Product.
            NationalInstruments.Core.Log.Assert(2130014412u, Product != null, "Mapping assertion failure");
            NationalInstruments.Core.Log.Assert(3722163527u, !_sources.Contains(tree), "Mapping assertion failure");
            _sources.Add(tree);

            // Without an owning manager, the source is only recorded; ParseCompleteFixup registers
            // it later during loading.
            if (Manager != null)
            {
                Manager.AddSource(tree, this);
            }
        }

        /// <summary>
        /// Removes a source from this mapping
        /// </summary>
        /// <param name="tree">Source tree to remove</param>
        protected internal void RemoveSource(Tree tree)
        {
            NationalInstruments.Core.Log.Assert(1597930224u, _sources.Contains(tree), "Mapping assertion failure");
            // The manager is told before the set changes, while the tree still counts as a source.
            Manager.RemoveSource(tree, this);
            _sources.Remove(tree);
        }

        /// <summary>
        /// Adds an entry to the content map
        /// </summary>
        /// <param name="source">Content from the source tree</param>
        /// <param name="counterpart">Content in a mapped tree</param>
        protected void LinkContent(SystemModelContent source, SystemModelContent counterpart)
        {
            // The indexer overwrites an existing entry, but it does not remove the old
            // counterpart's reverse entry.
            _map[source] = counterpart;
            _reverseMap[counterpart] = source;
        }

        /// <inheritdoc />
        public void FixupLinkedContent(SystemModelContent source, SystemModelContent counterpart)
        {
            var sourceTree = source.Tree as Tree;
            // The source tree is added only once, and not when this content is already mapped.
            if (sourceTree != null && !_sources.Contains(sourceTree) && !_map.ContainsKey(source))
            {
                AddSource(sourceTree);
            }

            LinkContent(source, counterpart);
            // The counterpart is cached under this mapping's id segment so that path lookups
            // resolve it.
            UpdateCacheOnContentAdded(counterpart, SystemModelSerializationUtilities.GetIdSegmentOfSystemModelContentPath(this));
        }

        /// <summary>
        /// Removes an entry from the content map
        /// </summary>
        /// <param name="source">Content from the source tree</param>
        /// <param name="counterpart">Content in a mapped tree</param>
        protected void UnlinkContent(SystemModelContent source, SystemModelContent counterpart)
        {
            _map.Remove(source);
            _reverseMap.Remove(counterpart);
        }

        private void CloneContent(Tree sourceTree, IEnumerable<ISystemModelContent> depthFirstTraversal, SymbolCopySelector? symbolCopySelector)
        {
            if (!_sources.Contains(sourceTree))
            {
                AddSource(sourceTree);
            }

            // Each cloned pair is linked, so later merges can locate the counterpart of any source
            // content.
            foreach (KeyValuePair<SystemModelContent, SystemModelContent> pair in Product.CloneContent(depthFirstTraversal, true, symbolCopySelector))
            {
                LinkContent(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Creates a clone of the contents of a source tree and adds them to this mapping
        /// </summary>
        /// <param name="tree">The source tree to use</param>
        public void CloneContent(Tree tree)
        {
            CloneContent(tree, null);
        }

        /// <summary>
        /// Creates a clone of the contents of a source tree and adds them to this mapping
        /// </summary>
        /// <param name="tree">The source tree to use</param>
        /// <param name="symbolCopySelector">Optional selector for choosing which symbols are copied from source to target.</param>
        public void CloneContent(Tree tree, SymbolCopySelector symbolCopySelector)
        {
            // The traversal skips content that is already mapped, so cloning the same tree again
            // adds only content that is new.
            CloneContent(tree, tree.Traverse(x => !IsSourceMapped(x), true), symbolCopySelector);
        }

        /// <summary>
        /// Creates a clone of the contents of a source process and adds them to this mapping
        /// </summary>
        /// <param name="process">The source process to use</param>
        public void CloneProcesses(Process process)
        {
            CloneContent((Tree)process.Tree, process.Traverse(x => !IsSourceMapped(x), true), null);
        }

        /// <summary>
        /// Removes the clone content of a tree that was added to this mapping.
        /// </summary>
        /// <param name="tree">The source tree to use</param>
        /// <returns>An sequence of the old product trees that were removed. These trees will have been made orphaned and removed.</returns>
        protected IEnumerable<Tree> RemoveClonedContent(Tree tree)
        {
            if (!_sources.Contains(tree))
            {
                throw new InvalidOperationException("Cannot remove tree '" + tree.Name + "' from mapping.  Mapping does not contain this tree as a source.");
            }

            // The product roots are the counterparts of the top-level source content that is still
            // mapped; content without a counterpart is dropped.
            SystemModelContent[] productRoots = tree.Traverse(x => !IsSourceMapped(x), false).Select(FromSource).Where(x => x != null).ToArray();
            var removedProductTrees = new HashSet<Tree>();
            // The source tree itself is included, even if none of its content was mapped.
            removedProductTrees.Add(tree);

            // Everything is unlinked before deletion, so no map entries still point at deleted
            // content.
            foreach (SystemModelContent product in productRoots.SelectMany(x => x.Traverse(y => true, false)))
            {
                SystemModelContent source = ToSource(product);
                if (source != null)
                {
                    // A product may map back to sources in other trees; those trees are reported
                    // as well.
                    removedProductTrees.Add((Tree)source.Tree);
                    UnlinkContent(source, product);
                }
            }

            foreach (SystemModelContent root in productRoots)
            {
                UpdatePathCacheOnRootContentRemoved(root);
                root.Delete();
            }
            return removedProductTrees.AsEnumerable();
        }

        /// <inheritdoc />
        protected override void OnAncestorDeleting()
        {
            base.OnAncestorDeleting();

            // Clearing the sources stops this mapping from holding tree references once it is
            // being deleted.
            _sources.Clear();
        }

        /// <summary>
        /// Gets the manager of this mapping
        /// </summary>
        protected IMappingManager Manager
        {
            // Null when the owner is not a mapping manager; RemoveSource dereferences it without a
            // check.
            get { return Owner as IMappingManager; }
        }

        /// <inheritdoc/>
        public virtual MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            // Only processes pull their source into the merge script, and the owner still handles
            // the element itself.
            if (elementToAdd is Process process)
            {
                SystemModelContent source = ToSource(process);
                if (source != null)
                {
                    MergeHelpers.AddAdditionalItemToMergeScript(source, api);
                }
            }
            return MergeScriptAddResult.DelegateToOwner;
        }

        public void UpdatePathCacheOnRootAdded(ISystemModelContent root)
        {
            _pathCache.UpdatePathCacheOnRootAdded(root);
        }

        /// <inheritdoc/>
        public ISystemModelContent? FindContent(string absoluteSystemModelContentPath)
        {
            return _pathCache.FindContent(absoluteSystemModelContentPath);
        }

        /// <inheritdoc/>
        public string? GetSystemModelPath(ISystemModelContent content)
        {
            return _pathCache.GetSystemModelPath(content);
        }


        /// <summary>
        /// Updates the id reference caches to include the specified root content and all of its encapsulated content.
        /// </summary>
        /// <param name="root">The root content with which to update the caches.</param>
        /// <param name="parsedMappingIdSegment">String representation of the id of the owning mapping that prefixes
        ///     the cached paths.</param>
        public void UpdatePathCacheOnRootAdded(ISystemModelContent root, string parsedMappingIdSegment)
        {
            _pathCache.UpdatePathCacheOnRootAdded(root, parsedMappingIdSegment);
        }

        /// <summary>
        /// Invalidates the cache for the specified content and all of its encapsulated content.
        /// </summary>
        /// <param name="root">The root content to remove from the caches.</param>
        public void UpdatePathCacheOnRootContentRemoved(ISystemModelContent root)
        {
            _pathCache.UpdatePathCacheOnRootContentRemoved(root);
        }

        /// <inheritdoc/>
        public bool TryFindContent(string absoluteSystemModelContentPath, out ISystemModelContent? content)
        {
            return _pathCache.TryFindContent(absoluteSystemModelContentPath, out content);
        }

        /// <inheritdoc/>
        public void UpdateCacheOnContentAdded(ISystemModelContent content, string owningMappingContentIdSegment)
        {
            _pathCache.UpdateCacheOnContentAdded(content, owningMappingContentIdSegment);
        }

        /// <inheritdoc/>
        public bool IsCached(ISystemModelContent content)
        {
            return _pathCache.IsCached(content);
        }

        internal IReadOnlyDictionary<string, ISystemModelContent> ContentToPathCache => _pathCache.ContentToPathCache;
        internal IReadOnlyDictionary<ISystemModelContent, string> PathToContentCache => _pathCache.PathToContentCache;

        #region MapProperty
        /// <summary>
        /// Gets the symbol for the map property.
        /// </summary>
        public static readonly PropertySymbol MapProperty = ExposeStaticProperty<Mapping>("Map",
            owner => owner._map,
            (owner, value) => owner._map = (ContentDictionary<SystemModelContent, SystemModelContent>)value,
            PropertySerializers.NullSerializer);
        #endregion MapProperty

        #region ReverseMapProperty
        /// <summary>
        /// Gets the symbol for the reverse map property.
        /// </summary>
        public static readonly PropertySymbol ReverseMapProperty = ExposeStaticProperty<Mapping>("ReverseMap",
            owner => owner._reverseMap,
            (owner, value) => owner._reverseMap = (ContentDictionary<SystemModelContent, SystemModelContent>)value,
            PropertySerializers.NullSerializer);
        #endregion ReverseMapProperty

        #region SourcesProperty
        /// <summary>
        /// Gets the symbol for the <see cref="Sources"/> property.
        /// </summary>
        public static readonly PropertySymbol SourcesProperty = ExposeStaticProperty<Mapping>("Sources",
            owner => owner._sources,
            (owner, value) =>
            {
                // The read-only wrapper is rebuilt so that it wraps the newly assigned set.
                owner._sources = (ContentSet<Tree>)value;
                owner._readOnlySources = new ReadOnlySet<Tree>(owner._sources);
            },
            PropertySerializers.NullSerializer);
        #endregion SourcesProperty
    }
}
