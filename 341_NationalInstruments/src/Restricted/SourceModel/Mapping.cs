using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Models a mapping between a tree to clone and an instantiated copy
    /// </summary>
    internal class Mapping : SystemModelContentBase, IAddStuffToMergeScripts, IFixupLinkedContent, ISystemModelContentPathCache
    {
        /// <summary>
        /// The Property symbol for the Map property.
        /// </summary>
        public static readonly PropertySymbol MapProperty = ExposeStaticProperty<Mapping>(
            "Map",
            (owner) => owner._map,
            (owner, value) => owner._map = (ContentDictionary<SystemModelContent, SystemModelContent>) value,
            PropertySerializers.NullSerializer,
            null);

        /// <summary>
        /// The Property symbol for the ReverseMap property.
        /// </summary>
        public static readonly PropertySymbol ReverseMapProperty = ExposeStaticProperty<Mapping>(
            "ReverseMap",
            (owner) => owner._revMap,
            (owner, value) => owner._revMap = (ContentDictionary<SystemModelContent, SystemModelContent>) value,
            PropertySerializers.NullSerializer,
            null);

        /// <summary>
        /// The Property symbol for the Sources property.
        /// </summary>
        public static readonly PropertySymbol SourcesProperty = ExposeStaticProperty<Mapping>(
            "Sources",
            (owner) => owner._sources,
            (owner, value) =>
            {
                // The read-only view wraps the set object, so it must be rebuilt whenever the set
                // is replaced or it would show the old set.
                owner._sources = (ContentSet<Tree>) value;
                owner._readOnlySources = new Core.ReadOnlySet<Tree>(owner._sources);
            },
            PropertySerializers.NullSerializer,
            null);

        private OwnerComponentCollection _components;

        private ContentSet<Tree> _sources;
        private Core.ReadOnlySet<Tree> _readOnlySources;

        private ContentDictionary<SystemModelContent, SystemModelContent> _map;

        private ContentDictionary<SystemModelContent, SystemModelContent> _revMap;
        private const string ElementName = "Mapping";
        private readonly SystemModelContentPathCache _pathCache;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="productName">The name of the model content to create for this mapping</param>
        protected Mapping(string productName)
        {
            // The forward and reverse maps must always be changed together so each stays the
            // inverse of the other.
            _map = new ContentDictionary<SystemModelContent, SystemModelContent>(this, MapProperty, true);
            _revMap = new ContentDictionary<SystemModelContent, SystemModelContent>(this, ReverseMapProperty, true);
            _components = new OwnerComponentCollection(this);
            _sources = ContentSet<Tree>.Create(this, SourcesProperty, true);
            _readOnlySources = new Core.ReadOnlySet<Tree>(_sources);

            // A null name is used while parsing; the product tree then comes from the parsed
            // components.
            if (productName != null)
            {
                AddComponent(new Tree(productName));
                OnComponentInserted(Product);
            }

            // The path cache is added after the product so the product stays the first tree
            // component.
            _pathCache = new SystemModelContentPathCache();
            AddComponent(_pathCache);
            OnComponentInserted(_pathCache);
        }

        /// <summary>
        /// Returns the name of the product for this mapping, if any
        /// </summary>
        public string ProductName
        {
            get
            {
                if (Product != null)
                    return Product.Name;
                return string.Empty;
            }
        }

        #region Parser
        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, SystemModelNamespaces.SystemModelCore);

        /// <summary>
        /// Creates a mapping in the System Design model.
        /// </summary>
        /// <param name="elementCreateInfo">Describes the creation</param>
        /// <returns>Mapping element attached to the product tree and the referenced tree.</returns>
        [XmlParserFactoryMethod(ElementName, SystemModelNamespaces.SystemModelCore)]
        public static Mapping Create(IElementCreateInfo elementCreateInfo)
        {
            Mapping mapping = new Mapping(null);
            mapping.Init(elementCreateInfo);
            return mapping;
        }

        /// <summary>
        /// Initializes the Mapping
        /// </summary>
        /// <param name="info">Initialization info</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (info.ForParse)
            {
                // Sources are registered with the manager only after parsing completes, when the
                // owner and every source tree exist.
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) => ParseCompleteFixup(this));
            }
        }

        private static void ParseCompleteFixup(Mapping mapping)
        {
            foreach (Tree sourceTree in mapping._sources)
            {
                // This assumes the mapping has an owning manager by then; a null manager would
                // throw here.
                mapping.Manager.AddSource(sourceTree, mapping);
            }
        }
        #endregion
        
        /// <inheritdoc />
        public ISet<Tree> Sources => _readOnlySources;

        /// <inheritdoc />
        public Tree Product
        {
            // The product is the first tree among the components; the path cache is not a tree, so
            // it is never chosen.
            get { return _components.OfType<Tree>().FirstOrDefault(); }
        }

        /// <inheritdoc />
        public IEnumerable<KeyValuePair<SystemModelContent, SystemModelContent>> SourceProductPairs => _map.AsEnumerable();

        /// <summary>
        /// Retrieves the product that is mapped to a given source, returns null if none exist.
        /// </summary>
        /// <param name="content">Content to get counter part for</param>
        /// <returns>Content's product equivalent if it exists; otherwise, null</returns>
        public SystemModelContent FromSource(SystemModelContent content)
        {
            SystemModelContent returnValue;
            // Null input returns null rather than throwing.
            if (content == null ||
                !_map.TryGetValue(content, out returnValue))
            {
                return null;
            }
            return returnValue;
        }

        /// <summary>
        /// Retrieves the source that is mapped to a given product, returns null if none exist.
        /// </summary>
        /// <param name="content">Product to get counter part for</param>
        /// <returns>Product's source equivalent if it exists; otherwise, null</returns>
        public SystemModelContent ToSource(SystemModelContent content)
        {
            SystemModelContent returnValue;
            if (content == null ||
                !_revMap.TryGetValue(content, out returnValue))
            {
                return null;
            }
            return returnValue;
        }

        /// <inheritdoc />
        public bool IsSourceMapped(SystemModelContent content)
        {
            // A null key goes straight to the dictionary, unlike FromSource.
            return _map.ContainsKey(content);
        }

        /// <inheritdoc />
        public bool IsProductMapped(SystemModelContent content)
        {
            return _revMap.ContainsKey(content);
        }

        /// <inheritdoc />
        public sealed override IEnumerable<Element> Components => _components.AsEnumerable();
        
        /// <summary>
        /// Adds a source to be mapped to this product.  Note that this does not
        /// clone anything, it only marks the mapping as being the source for the
        /// product.  Call <see cref="CloneContent(Tree)"/> to perform the clone
        /// operation and add the product to the mapping.  If manager is not null,
        /// also adds the source to the given manager.
        /// </summary>
        /// <param name="tree">Tree in repository to add</param>
        protected void AddSource(Tree tree)
        {
            // Adding a source needs a product to clone into, and each tree may be added only once.
            Core.Log.Assert(2130014412u, Product != null,
                "Mapping assertion failure");
            Core.Log.Assert(3722163527u, !_sources.Contains(tree),
                "Mapping assertion failure");

            _sources.Add(tree);

            // Without a manager, only the local set records the source.
            if (Manager != null)
                Manager.AddSource(tree, this);
        }

        /// <summary>
        /// Removes source, which must be in the mapping to
        /// begin with.
        /// </summary>
        /// <param name="tree">Tree in repository to remove</param>
        protected internal void RemoveSource(Tree tree)
        {
            // The manager is told first and is assumed to exist; removing a source from an unowned
            // mapping throws.
            Core.Log.Assert(1597930224u, _sources.Contains(tree),
                "Mapping assertion failure");

            Manager.RemoveSource(tree, this);
            _sources.Remove(tree);
        }

        /// <summary>
        /// Links the given original to the given clone (product).
        /// </summary>
        /// <param name="source">Original (source) symbol</param>
        /// <param name="counterpart">Clone (product) symbol</param>
        protected void LinkContent(SystemModelContent source, SystemModelContent counterpart)
        {
            // Relinking an existing source overwrites its forward entry but leaves any old reverse
            // entry for the previous counterpart.
            _map[source] = counterpart;
            _revMap[counterpart] = source;
        }

        /// <inheritdoc />
        public void FixupLinkedContent(SystemModelContent source, SystemModelContent counterpart)
        {
            Tree sourceTree = source.Tree as Tree;
            // The tree is added as a source only the first time; an already-mapped source is
            // relinked without re-adding its tree.
            if (sourceTree != null && !_sources.Contains(sourceTree) &&
                !_map.ContainsKey(source))
            {
                AddSource(sourceTree);
            }
            LinkContent(source, counterpart);
            // The id segment comes from this mapping so the cached path is under this mapping.
            UpdateCacheOnContentAdded(counterpart, SystemModelSerializationUtilities.GetIdSegmentOfSystemModelContentPath(this));
        }

        /// <summary>
        /// Reverses LinkContent.
        /// Useful for Cloning nodes into Aggregate Mappings and replacing the clones into an existing
        /// When Cloning from a source mapping in the Network interface diagram,
        /// these are used to delink the source node, clone it and link the clone
        /// (Clones and Linking is done within NetWork Interface Diagram ).
        /// </summary>
        /// <param name="source">Source symbol</param>
        /// <param name="counterpart">Counter part (or product) symbol</param>
        protected void UnlinkContent(SystemModelContent source, SystemModelContent counterpart)
        {
            SystemModelContent discard;
            // The looked-up values are discarded; removal alone does the work, and missing keys
            // are ignored.
            _map.TryGetValue(source, out discard);
            _map.Remove(source);
            _revMap.TryGetValue(counterpart, out discard);
            _revMap.Remove(counterpart);
        }



        void CloneContent(Tree sourceTree, IEnumerable<NationalInstruments.SourceModel.ISystemModelContent> depthFirstTraversal, SymbolCopySelector symbolCopySelector)
        {
            // The source is registered before cloning so the manager knows it even if the clone
            // adds nothing.
            if (!_sources.Contains(sourceTree))
            {
                AddSource(sourceTree);
            }
            // Link true here, unlike Copy, so the originals get their clone parameters set to the
            // new clones.
            var mappings = Product.CloneContent(depthFirstTraversal, true, symbolCopySelector);

            foreach (var pair in mappings)
            {
                LinkContent(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Clones the content of the given tree and adds it to this mapping.
        /// </summary>
        /// <param name="tree"></param>
        public void CloneContent(Tree tree)
        {
            CloneContent(tree, (SymbolCopySelector)null);
        }

        /// <summary>
        /// Clones the content of the given tree and adds it to this mapping.
        /// </summary>
        /// <param name="tree">Tree to clone content from</param>
        /// <param name="symbolCopySelector">Selector to filter which symbols should be copied</param>
        public void CloneContent(Tree tree, SymbolCopySelector symbolCopySelector)
        {
            // Only content not yet mapped is cloned, and the prefilter skips whole subtrees under
            // a mapped node, so repeating this call is harmless.
            CloneContent(tree, tree.Traverse(x => !IsSourceMapped(x), true), symbolCopySelector);
        }

        /// <summary>
        /// Clones the content of the given tree and adds it to this mapping.
        /// </summary>
        /// <param name="process">Processes to clone</param>
        public void CloneProcesses(Process process)
        {
            // The process's own tree becomes the source; a process outside a Tree fails the cast.
            CloneContent((Tree)process.Tree, process.Traverse(x => !IsSourceMapped(x), true), null);
        }

        /// <summary>
        /// Removes the given tree and all the tree's content out of the mapping and returns the new trees collectively.
        /// </summary>
        /// <param name="tree">Tree to remove from the mapping</param>
        /// <returns>Enumerable of trees that resulted from the content removal</returns>
        protected IEnumerable<Tree> RemoveClonedContent(Tree tree)
        {
            // A tree that is not a source is refused before anything is unlinked.
            if (!_sources.Contains(tree))
                throw new InvalidOperationException(Core.LocalizationHelpers.NotLocalized("Cannot remove tree '") + tree.Name + Core.LocalizationHelpers.NotLocalized("' from mapping.  Mapping does not contain this tree as a source."));
            var trees = new HashSet<Tree>();
            // These are the clones of the tree's content; content that was never cloned maps to
            // null and is dropped.
            SystemModelContent[] toRemove = tree.Traverse(x => !IsSourceMapped(x), false).Select(FromSource).Where(z => z != null).ToArray();

            trees.Add(tree);
            // Every clone under those roots is unlinked, and the trees of their sources are
            // collected, since a clone may come from another tree.
            foreach (SystemModelContent content in toRemove.SelectMany(x => x.Traverse(y => true, false)))
            {
                SystemModelContent source = ToSource(content);
                if (source != null)
                {
                    trees.Add((Tree)source.Tree);
                    UnlinkContent(source, content);
                }
            }
            // Unlinking finishes before any deletion so the lookups above still find live content;
            // each root leaves the path cache just before it is deleted.
            foreach (var content in toRemove)
            {
                UpdatePathCacheOnRootContentRemoved(content);
                content.Delete();
            }
            return trees.AsEnumerable();
        }

        /// <inheritdoc />
        protected override void OnAncestorDeleting()
        {
            // The base runs first so the manager can still be reached while sources exist; the set
            // is then emptied.
            base.OnAncestorDeleting();
            _sources.Clear();
        }

        /// <summary>
        /// Source mapping behavior is just like single system model behavior except for
        /// the re-route to product node. add all source nodes and link nodes.
        /// Recursively call delegate back to owner if no element found.
        /// </summary>
        /// <param name="elementToAdd">element to add</param>
        /// <param name="api">merge script api.</param>
        /// <returns>MergeScriptAddResult returns the result.</returns>
        public virtual MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            // A product process also pulls its source into the merge script; the owner is still
            // always asked to handle the element.
            if (elementToAdd is Process processToAdd)
            {
                var sourceToAdd = ToSource(processToAdd);
                if (sourceToAdd != null)
                {
                    MergeHelpers.AddAdditionalItemToMergeScript(sourceToAdd, api);
                }
            }
            return MergeScriptAddResult.DelegateToOwner;
        }

        #region Protected properties
        /// <summary>
        /// The manager containing this mapping
        /// </summary>
        protected IMappingManager Manager => Owner as IMappingManager;
        #endregion

        #region Caching and Id Map for Sys Diag
        /// <summary>
        /// Updates the cache and the Ids upon adding a root content to the tree.
        /// </summary>
        /// <param name="root">Root added to the tree</param>
        public void UpdatePathCacheOnRootAdded(NationalInstruments.SourceModel.ISystemModelContent root)
        {
            _pathCache.UpdatePathCacheOnRootAdded(root);
        }

        /// <summary>
        /// Finds the content for the given system model content path.
        /// </summary>
        /// <param name="absoluteSystemModelContentPath">Relative system model path from the root of the mapped content</param>
        /// <returns>Found model content or null</returns>
        public NationalInstruments.SourceModel.ISystemModelContent FindContent(string absoluteSystemModelContentPath)
        {
            return _pathCache.FindContent(absoluteSystemModelContentPath);
        }

        /// <summary>
        /// Retrieves the system model content path from the member cache, given the content.
        /// </summary>
        /// <param name="content">Model content </param>
        /// <returns>Relative path from the root of the mapped content to the model content.</returns>
        public string GetSystemModelPath(NationalInstruments.SourceModel.ISystemModelContent content)
        {
            return _pathCache.GetSystemModelPath(content);
        }

        /// <summary>
        /// Updates the cache upon adding a root content to the tree.
        /// Used when adding system model roots with a specified mapping owner.
        /// </summary>
        /// <param name="root">Root added to the tree</param>
        /// <param name="parsedMappingIdSegment">Id segment of the mapping owning this content</param>
        public void UpdatePathCacheOnRootAdded(NationalInstruments.SourceModel.ISystemModelContent root, string parsedMappingIdSegment)
        {
            _pathCache.UpdatePathCacheOnRootAdded(root, parsedMappingIdSegment);
        }

        /// <summary>
        /// Updates the cache and the Ids upon removing a root content from the tree.
        /// </summary>
        /// <param name="root">Root removed to the tree</param>
        public void UpdatePathCacheOnRootContentRemoved(NationalInstruments.SourceModel.ISystemModelContent root)
        {
            _pathCache.UpdatePathCacheOnRootContentRemoved(root);
        }

        /// <summary>
        /// Attempts to find the content with the given system model path
        /// </summary>
        /// <param name="absoluteSystemModelContentPath">Absolute system model path from the root of the mapped content</param>
        /// <param name="content">Model content</param>
        /// <returns><c>true</c> If a match was found <c>false</c> otherwise</returns>
        public bool TryFindContent(string absoluteSystemModelContentPath, out NationalInstruments.SourceModel.ISystemModelContent content)
        {
            return _pathCache.TryFindContent(absoluteSystemModelContentPath, out content);
        }

        /// <summary>
        /// Updates the cache upon adding content to the tree.
        /// Used when adding system model content with a specified mapping owner.
        /// </summary>
        /// <param name="content">System model content that has been added</param>
        /// <param name="owningMappingContentIdSegment">Id segment of the mapping owning this content</param>
        public void UpdateCacheOnContentAdded(NationalInstruments.SourceModel.ISystemModelContent content, string owningMappingContentIdSegment)
        {
            _pathCache.UpdateCacheOnContentAdded(content, owningMappingContentIdSegment);
        }

        /// <summary>
        /// Returns whether or not this content has already been cached
        /// </summary>
        /// <param name="content">Model content to check</param>
        /// <returns><c>true</c> if the content is in the cache <c>false</c> otherwise.</returns>
        public bool IsCached(NationalInstruments.SourceModel.ISystemModelContent content)
        {
            return _pathCache.IsCached(content);
        }

        /// <summary>
        /// Creates a map where the system model content path is the key and the system model content is the value.
        /// Useful to quickly get the content without having to recompute the path to find the content.
        /// </summary>
        internal IReadOnlyDictionary<string, NationalInstruments.SourceModel.ISystemModelContent> ContentToPathCache => _pathCache.ContentToPathCache;

        /// <summary>
        /// Creates a map where the system model content is the key and the system model content path map 
        /// id segment is the value. Useful to quickly compute the full system model path from the content.
        /// </summary>
        internal IReadOnlyDictionary<NationalInstruments.SourceModel.ISystemModelContent, string> PathToContentCache => _pathCache.PathToContentCache;
        #endregion
    }
}
