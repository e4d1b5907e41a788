/*
 * Serves catalog items by qualified name from the shared metadata registry, and supplies the
 * registration strategies that fill that registry. Each item's metadata dictionary holds a lazy
 * supplier under ItemKey. Reading it runs the item's build callback with a CatalogItemBuilder,
 * rejects leftover orphaned content, freezes properties, checks the root kind and contents,
 * records each content's path, and adopts the item as a catalog component. Code-built items,
 * export-described items and metadata addenda all reach the registry through per-name dictionary
 * builders. The catalog also answers serialization-root queries, and its path answers come from
 * the map filled while items are validated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using Foundation;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Catalog implementation.
    /// </summary>
    [Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICatalog))]
    [Export(typeof(IMetadataRegistrationStrategyFactory))]
    [NoTwoStageConstruction]
    internal sealed class Catalog : Element, ICatalog, IMetadataRegistrationStrategyFactory, ISerializationRoot, IHostContainer
    {
        /// <summary>
        /// Key under which every item's metadata dictionary stores the Lazy supplier of its built
        /// tree. UpdateItem writes under this key and the static GetItem reads it, so both must use
        /// the same name.
        /// </summary>
        private readonly static XName ItemKey = XName.Get("CatalogMetadata.Item", "http://www.ni.com/SystemDesigner/SystemModelCore");
        /// <summary>
        /// Maps each content of every built item to its path relative to the catalog root.
        /// ValidateItem fills it under the lock and PathFromCatalogRoot reads it, so content of an
        /// item that has not been built yet has no entry.
        /// </summary>
        private readonly IDictionary<ISystemModelContent, string> _pathFromCatalogRoot = new Dictionary<ISystemModelContent, string>();
        private readonly IMetadataRegistry _metadataRegistry;
        /// <summary>
        /// Index from kind to item names. It is built from the registry contents on the first read
        /// of Value and not rebuilt afterwards. The same object also serves as the lock for
        /// component insertion and path map updates.
        /// </summary>
        private readonly Lazy<IReadOnlyDictionary<KindInfo, ISet<XName>>> _kindLookup;
        private readonly IKindRegistry _kindRegistry;
        /// <summary>
        /// Resolved from the host on first use by a builder or registration helper, not during
        /// construction.
        /// </summary>
        private readonly Lazy<ICurator> _curator;

        /// <summary>
        /// Constructor for object that is compositionally constructed
        /// </summary>
        /// <param name="host">host for constructing object</param>
        /// <param name="kindRegistry">kind registry</param>
        [ImportingConstructor]
        public Catalog(ICompositionHost host, IKindRegistry kindRegistry)
        {
            Host = host;
            _metadataRegistry = host.GetSharedExportedValue<IMetadataRegistry>();
            _curator = new Lazy<ICurator>(() => Host.GetSharedExportedValue<ICurator>());
            _kindLookup = new Lazy<IReadOnlyDictionary<KindInfo, ISet<XName>>>(CreateKindLookup);
            _kindRegistry = kindRegistry;
        }

        /// <inheritdoc />
        public ICompositionHost Host { get; }

        /// <inheritdoc />
        public ICatalogTree GetItem(XName name)
        {
            // Reading the item forces its Lazy supplier. The first call for a name therefore runs
            // the build callback, validation and insertion, and later calls return the cached
            // tree.
            return GetItem(GetMetadata(name));
        }

        /// <inheritdoc />
        public CatalogMetadata GetMetadata(XName itemName)
        {
            // The direct cast throws InvalidCastException when the registry holds a non-catalog
            // metadata object under this name.
            return (CatalogMetadata)_metadataRegistry.GetMetadata(itemName);
        }

        /// <inheritdoc />
        public IReadOnlyDictionary<XName, CatalogMetadata> GetMetadata()
        {
            // Builds a new dictionary on every call, keeping only entries whose value is
            // CatalogMetadata.
            return _metadataRegistry.GetMetadata()
                .Where(x => x.Value as CatalogMetadata != null)
                .ToDictionary(x => x.Key, x => (CatalogMetadata)x.Value);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components =>
            _metadataRegistry.GetMetadata()
            .Select(x => x.Value)
            .OfType<CatalogMetadata>()
            .Select(GetItem)
            .Cast<Element>();

        /// <inheritdoc />
        public override ElementState State => ElementState.Deserialized | ElementState.InHierarchy;

        /// <summary>
        /// A built item becomes the catalog's component, so its contents find the catalog (their serialization root)
        /// among their ancestors.
        /// </summary>
        /// <param name="component">The item.</param>
        protected override void OnComponentInserted(Element component)
        {
            // Adopting first makes the catalog the item's owner before the base class is notified
            // of the insertion.
            AdoptComponent(component);
            base.OnComponentInserted(component);
        }

        /// <summary>
        /// Returns null when the metadata is null or has no ItemKey entry. It also returns null
        /// when the stored supplier is null, which happens for names registered without a build
        /// callback.
        /// </summary>
        private static ICatalogTree GetItem(IMetadataDictionary metadata)
        {
            Lazy<ICatalogTree> item;
            if (metadata != null && metadata.TryGetValue(ItemKey, out item))
            {
                // Value runs the supplier only once. With the default Lazy mode, an exception
                // thrown by the build is cached and rethrown on later reads of the same item.
                return item?.Value;
            }

            return null;
        }

        /// <summary>
        /// Runs after the user's build callback. If the callback never created an item, helper.Item
        /// is null, nothing is inserted, and the Lazy then caches null for that name.
        /// </summary>
        private void ValidateAndAddItem(CatalogItemBuilder helper)
        {
            // Orphans come from CreateOrphanedProcess or InstantiateCatalogItem and must be
            // attached with AddSubprocess before the callback returns. Any leftover one fails the
            // whole build.
            if (helper.OrphanedContent.Any())
            {
                throw new InvalidOperationException("Processes were left orphaned");
            }

            if (helper.Item != null)
            {
                // Properties are frozen before validation, so the validators see the item's final
                // values.
                foreach (SystemModelContent content in ((ISystemModelContent)helper.Item).SelfAndDescendantContent)
                {
                    content.MakePropertiesReadOnly();
                }

                ValidateItem(helper.Item);

                // Shares one lock with the path map update, so component insertion and path
                // recording for different items are serialized.
                lock (_kindLookup)
                {
                    OnComponentInserted((Element)helper.Item);
                }
            }
        }

        /// <summary>
        /// The root kind must be the very same KindInfo instance as the registered kind, because
        /// the comparison is by reference. An item with no root has a null kind and passes only if
        /// its metadata kind is also null.
        /// </summary>
        private void ValidateItem(ICatalogTree item)
        {
            CatalogMetadata metadata = GetMetadata(item.CatalogItemName);
            ISystemModelContent root = item.Roots.FirstOrDefault();
            KindInfo itemRootKind = root?.Kind;
            if (!ReferenceEquals(itemRootKind, metadata.Kind))
            {
                throw new InvalidOperationException($"{itemRootKind} kind does not match with specified metadata: {metadata.Kind}");
            }

            // Items without a root record no paths, so PathFromCatalogRoot has nothing for them.
            if (root != null)
            {
                lock (_kindLookup)
                {
                    SystemModelSerializationUtilities.UpdateMapOfTreeContentsToRelativePathFromRoot(item, _pathFromCatalogRoot);
                }
            }

            // Every content, including the tree itself, is validated against the item's own
            // metadata.
            foreach (ISystemModelContent content in ((ISystemModelContent)item).SelfAndDescendantContent)
            {
                ValidationService.Validate(content, metadata);
            }
        }

        /// <summary>
        /// Takes a build item callback registered with the catalog, executes it in a valid context, and validates and adds the new item to the catalog.
        /// </summary>
        /// <param name="name">The name of the catalog item being built.</param>
        /// <param name="buildItemCallback">The locally registered callback to be wrapped.</param>
        /// <returns>The item built by the given callback.</returns>
        private ICatalogTree BuildItemCallbackWrapper(XName name, Action<ICatalogItemBuilder> buildItemCallback)
        {
            // The builder is scoped to the item's namespace, and its constructor throws
            // ArgumentException if that namespace contains '[', ']', ',' or ';'.
            var helper = new CatalogItemBuilder(this, name.Namespace, _curator.Value, _kindRegistry);
            // The callback can create at most one item through this builder. Exceptions it throws
            // propagate out of the Lazy supplier.
            buildItemCallback(helper);
            ValidateAndAddItem(helper);
            return helper.Item;
        }

        private void UpdateItem(CatalogMetadataDictionaryBuilder metadataBuilder, XName catalogItemName, IEnumerable<KeyValuePair<XName, object>> metadataItems, Action<ICatalogItemBuilder> buildItemCallback)
        {
            // Without a callback the supplier is null, so the name has metadata but GetItem
            // returns null for it.
            Lazy<ICatalogTree> supplier = buildItemCallback != null ? new Lazy<ICatalogTree>(() => BuildItemCallbackWrapper(catalogItemName, buildItemCallback)) : null;
            metadataBuilder.AddRange(metadataItems);
            metadataBuilder.Add(ItemKey, supplier);
        }

        /// <summary>
        /// Used as the creation callback for GetOrCreateMetadataDictionaryBuilder in every
        /// registration path. Each builder gets the host's shared kind registry.
        /// </summary>
        private CatalogMetadataDictionaryBuilder CreateCatalogMetadataDictionaryBuilder(XName name)
        {
            return new CatalogMetadataDictionaryBuilder(Host.GetSharedExportedValue<IKindRegistry>());
        }

        /// <summary>
        /// Groups item names by kind, and items with a null kind are left out of the index. For
        /// example, A and B of kind K plus C with no kind gives {K: {A, B}}, so C is never found by
        /// a kind query.
        /// </summary>
        private IReadOnlyDictionary<KindInfo, ISet<XName>> CreateKindLookup()
        {
            var lookup = new Dictionary<KindInfo, ISet<XName>>();
            foreach (var item in GetMetadata())
            {
                XName catalogItemName = item.Key;
                KindInfo kind = item.Value.Kind;
                if (kind != null)
                {
                    ISet<XName> itemsWithKind;
                    if (!lookup.TryGetValue(kind, out itemsWithKind))
                    {
                        itemsWithKind = new HashSet<XName>();
                        lookup.Add(kind, itemsWithKind);
                    }

                    itemsWithKind.Add(catalogItemName);
                }
            }

            return lookup;
        }

        /// <inheritdoc />
        public IReadOnlyDictionary<XName, CatalogMetadata> GetMetadata(IEnumerable<KindInfo> kinds)
        {
            // Expands each requested kind to itself and its derived kinds. The set removes
            // overlap, as when both a base kind and one of its derived kinds are requested.
            var selfAndDerivedKinds = new HashSet<KindInfo>();
            foreach (var kind in kinds)
            {
                selfAndDerivedKinds.UnionWith(KindInfo.SelfAndDerivedKinds(kind));
            }

            var result = new Dictionary<XName, CatalogMetadata>();
            foreach (var kind in selfAndDerivedKinds)
            {
                ISet<XName> itemsWithKind;
                // Each item name is stored under exactly one kind, so result.Add cannot meet a
                // duplicate key. Kinds that no item uses are skipped.
                if (_kindLookup.Value.TryGetValue(kind, out itemsWithKind))
                {
                    foreach (var catalogItemName in itemsWithKind)
                    {
                        result.Add(catalogItemName, GetMetadata(catalogItemName));
                    }
                }
            }

            return result;
        }

        #region IMetadataRegistrationStrategyFactory Members

        /// <inheritdoc />
        IEnumerable<IRegistrationStrategy> IMetadataRegistrationStrategyFactory.Create(IMetadataRegistrationHelper helper)
        {
            // Registers items three ways: code that fills a helper with callbacks and metadata
            // (ICatalogBuilder), exported items described by metadata views, and addenda that only
            // add metadata entries. All three write through the helper's per-name dictionary
            // builders.
            var strategies = new List<IRegistrationStrategy>
            {
                new GenericRegistrationStrategy<ICatalogBuilder>(
                    Host,
                    (x, y)=> RegisterCallbacksAndMetadata(x, y, helper)),
                new CatalogItemRegistrationStrategy(Host, helper, this),
                new CatalogMetadataAddendumRegistrationStrategy(Host, helper, this)
            };

            return strategies;
        }

        private void RegisterCallbacksAndMetadata(ICatalogBuilder builder, IRegistrantCapabilities capabilities, IMetadataRegistrationHelper metadataRegistrationHelper)
        {
            // Single() throws unless the registrant has exactly one associated namespace. Every
            // name this builder registers is qualified with that namespace.
            var builderHelper = new RegisterCallbacksAndMetadataHelper(_curator.Value, capabilities.AssociatedNamespaces.Single());
            builder.RegisterCallbacksAndMetadata(builderHelper);
            AddItems(builderHelper, metadataRegistrationHelper);
        }

        private void AddItems(RegisterCallbacksAndMetadataHelper builderHelper, IMetadataRegistrationHelper metadataRegistrationHelper)
        {
            // Validates first, so no metadata builder is touched when any callback lacks metadata.
            ValidateMetadata(builderHelper);
            foreach (var item in builderHelper.MetadataItems)
            {
                XName catalogItemName = item.Key;
                IEnumerable<KeyValuePair<XName, object>> metadataItems = item.Value;
                Action<ICatalogBuilderHelper> buildItemCallback;
                // A missing callback leaves this null, which registers the item with metadata but
                // no supplier.
                builderHelper.Callbacks.TryGetValue(catalogItemName, out buildItemCallback);
                CatalogMetadataDictionaryBuilder metadataBuilder = metadataRegistrationHelper.GetOrCreateMetadataDictionaryBuilder(catalogItemName, CreateCatalogMetadataDictionaryBuilder);
                UpdateItem(metadataBuilder, catalogItemName, metadataItems, buildItemCallback);
            }
        }

        /// <summary>
        /// Metadata without a callback is allowed, but a callback without metadata is not. For
        /// example, metadata for {A, B} with callbacks for {B, C} throws, and the message lists C.
        /// </summary>
        private void ValidateMetadata(RegisterCallbacksAndMetadataHelper helper)
        {
            HashSet<XName> catalogItemsWithMetadata = EnumerableHelper.ToHashSet(helper.MetadataItems.Keys);
            if (!catalogItemsWithMetadata.IsSupersetOf(helper.Callbacks.Keys))
            {
                var itemsWithoutMetadata = helper.Callbacks.Keys
                    .Where(x => !catalogItemsWithMetadata.Contains(x))
                    .Select(x => x.LocalName);
                throw new InvalidOperationException(
                    FormattableString.Invariant($"Items were added with callbacks but no metadata: {string.Join(",", itemsWithoutMetadata)}"));
            }
        }

        #endregion
        #region Export Strategy

        /// <summary>
        /// Handed to a single build callback. It holds at most one item, and it tracks content
        /// created apart from the item until that content is attached.
        /// </summary>
        private sealed class CatalogItemBuilder : ICatalogItemBuilder, ICatalogBuilderHelper, IPropertyValueSetter
        {
            private readonly Catalog _catalog;
            private readonly XNamespace _namespace;
            private readonly ICurator _curator;
            private readonly IKindRegistry _kindRegistry;
            /// <summary>
            /// Content created outside the tree. ValidateAndAddItem requires this list to be empty.
            /// </summary>
            private readonly List<ISystemModelContent> _orphanedContent = new List<ISystemModelContent>();
            /// <summary>
            /// Serves as the item's parent while the callback runs, before the catalog adopts the
            /// item.
            /// </summary>
            private TemporaryContentRoot _contentRoot;
            private CatalogTree _item;

            public CatalogItemBuilder(Catalog catalog, XNamespace itemNamespace, ICurator curator, IKindRegistry kindRegistry)
            {
                ValidateNamespace(itemNamespace);
                _catalog = catalog;
                _namespace = itemNamespace;
                _curator = curator;
                _kindRegistry = kindRegistry;
            }

            public IEnumerable<ISystemModelContent> OrphanedContent => _orphanedContent;

            public KindInfo GetKind<TKind>()
                where TKind : Kind
            {
                return _curator.GetKind<TKind>();
            }

            /// <summary>
            /// A second call on the same builder throws. The given local name is qualified with the
            /// builder's namespace.
            /// </summary>
            public ICatalogTree CreateCatalogItem(string catalogItemName)
            {
                if (_item != null)
                {
                    throw new InvalidOperationException(
                        FormattableString.Invariant($"Catalog item ({_item.CatalogItemName}) already has already been created."));
                }
                VerifyName(catalogItemName);
                _item = new CatalogTree(_namespace + catalogItemName);
                _contentRoot = new TemporaryContentRoot(_item);
                return _item;
            }

            /// <summary>
            /// AddRootLevelSystemModelContentToTree throws unless CreateCatalogItem already ran,
            /// the same tree is passed, and the tree has no root yet. The alias is then set equal
            /// to the name.
            /// </summary>
            public IProcess CreateRootProcess(ITree catalogItem, string name, KindName kind)
            {
                var kindInfo = _kindRegistry.GetKind(kind);
                VerifyName(name);
                var process = new Process(name, kindInfo);
                AddRootLevelSystemModelContentToTree(catalogItem, process);
                process.SetValue(Symbols.AliasName, name);
                return process;
            }

            public IProcess CreateRootProcess<TKind>(ITree catalogItem, string name)
                where TKind : ProcessKind
            {
                return CreateRootProcess(catalogItem, name, KindUtilities.GetName<TKind>());
            }

            public IChannel CreateRootChannel(ITree catalogItem, string name, KindName kind)
            {
                var kindInfo = _kindRegistry.GetKind(kind);
                VerifyName(name);
                var channel = new Channel(name, kindInfo);
                AddRootLevelSystemModelContentToTree(catalogItem, channel);
                channel.SetValue(Symbols.AliasName, name);
                return channel;
            }

            public IChannel CreateRootChannel<TKind>(ITree catalogItem, string name)
                where TKind : ChannelKind
            {
                return CreateRootChannel(catalogItem, name, KindUtilities.GetName<TKind>());
            }

            /// <summary>
            /// Uniqueness is checked after insertion. A count above one among the owner's
            /// components means the new name collides with an existing one.
            /// </summary>
            public IProcess CreateSubprocess(IProcess owningProcess, string name, KindName kind)
            {
                var kindInfo = _kindRegistry.GetKind(kind);
                VerifyName(name);
                var process = new Process(name, kindInfo);
                AddSubprocess(owningProcess, process);
                process.SetValue(Symbols.AliasName, name);
                VerifyUniqueName(name, (Process)owningProcess);
                return process;
            }

            public IProcess CreateSubprocess<TKind>(IProcess owningProcess, string name)
                where TKind : ProcessKind
            {
                return CreateSubprocess(owningProcess, name, KindUtilities.GetName<TKind>());
            }

            /// <summary>
            /// The process has no parent and stays in the orphan list until AddSubprocess attaches
            /// it.
            /// </summary>
            public IProcess CreateOrphanedProcess(string name, KindName kind)
            {
                var kindInfo = _kindRegistry.GetKind(kind);
                VerifyName(name);
                var process = new Process(name, kindInfo);
                process.SetValue(Symbols.AliasName, name);
                RegisterOrphanedContent(process);
                return process;
            }

            public IProcess CreateOrphanedProcess<TKind>(string name)
                where TKind : ProcessKind
            {
                return CreateOrphanedProcess(name, KindUtilities.GetName<TKind>());
            }

            /// <summary>
            /// Takes the child out of the orphan list. List.Remove simply returns false for a child
            /// that was never orphaned. Children with empty names skip the uniqueness check.
            /// </summary>
            public void AddSubprocess(IProcess owningProcess, IProcess childProcess)
            {
                ((Process)owningProcess).AddSubprocess((Process)childProcess);
                if (!string.IsNullOrEmpty(childProcess.Name))
                {
                    VerifyUniqueName(childProcess.Name, (Process)owningProcess);
                }

                _orphanedContent.Remove(childProcess);
            }

            public ISystemModelContent InstantiateCatalogItem(XName catalogItemName, string name)
            {
                // If the referenced item has not been built yet, this runs its own build callback
                // now.
                ICatalogTree item = _catalog.GetItem(catalogItemName);
                if (item == null)
                {
                    throw new InvalidOperationException(
                        FormattableString.Invariant($"Catalog item name ({catalogItemName}) cannot be found."));
                }

                // The copy is registered as an orphan, so it must be attached before the callback
                // returns.
                var content = CloneCatalogItem(name, item);
                RegisterOrphanedContent(content);
                return content;
            }

            /// <summary>
            /// Channel.Create places the channel under the parent, and the name is then checked for
            /// uniqueness among the parent's components.
            /// </summary>
            public IChannel CreateChannel(IProcess parent, string name, KindName channelKind, IEnumerable<IPort> endpoints)
            {
                var kindInfo = _kindRegistry.GetKind(channelKind);
                VerifyName(name);
                var channel = Channel.Create(parent, name, kindInfo, endpoints);
                channel.SetValue(Symbols.AliasName, name);
                VerifyUniqueName(name, (Process)parent);
                return channel;
            }

            public IChannel CreateChannel<TKind>(IProcess parent, string name, IEnumerable<IPort> endpoints)
                where TKind : ChannelKind
            {
                return CreateChannel(parent, name, KindUtilities.GetName<TKind>(), endpoints);
            }

            /// <summary>
            /// The port is added to the process before its data type, alias and uniqueness are set.
            /// </summary>
            public IPort CreatePort(IProcess process, string portName, KindName portKind, ValriTor portDataType)
            {
                var kindInfo = _kindRegistry.GetKind(portKind);
                VerifyName(portName);
                Port port = new Port(portName, kindInfo);
                ((Process)process).AddPort(port);
                port.SetValue(Symbols.DataType, portDataType);
                port.SetValue(Symbols.AliasName, portName);
                VerifyUniqueName(portName, (Process)process);
                return port;
            }

            public IPort CreatePort<TKind>(IProcess process, string portName, ValriTor portDataType)
                where TKind : PortKind
            {
                return CreatePort(process, portName, KindUtilities.GetName<TKind>(), portDataType);
            }

            public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
            {
                ((SystemModelContent)content).SetValue(symbol, value);
            }

            /// <summary>
            /// The local name is qualified with this builder's namespace before the lookup.
            /// </summary>
            public CatalogMetadata GetCatalogMetadata(string catalogItemName)
            {
                return _catalog.GetMetadata(_namespace + catalogItemName);
            }

            /// <summary>
            /// Requires an existing item, and only one custom command is allowed per item.
            /// </summary>
            public void RegisterCustomInstantiateCommand(IInstantiateCommand command)
            {
                if (_item == null)
                {
                    throw new InvalidOperationException("Catalog item must be created before custom instantiate command is registered.");
                }

                if (_item.InstantiateCommand != null)
                {
                    throw new InvalidOperationException(
                        FormattableString.Invariant($"Catalog item <{_item.CatalogItemName}> already has a custom instantiate command registered."));
                }

                _item.InstantiateCommand = command;
            }

            /// <summary>
            /// The export for T must be a HighLevelHelper, otherwise the cast throws. Each call
            /// gets a non-shared instance initialized with this builder and the kind registry.
            /// </summary>
            public T GetHighLevelHelper<T>()
                where T : IHighLevelCatalogBuilderHelper
            {
                var helper = (HighLevelHelper)(object)_catalog.Host.GetNonSharedExportedValue<T>();
                helper.Initialize(this, _kindRegistry);
                return (T)(object)helper;
            }

            /// <summary>
            /// Returns null if read before CreateCatalogItem, because _contentRoot
            /// is only set there.
            /// </summary>
            public ICatalogTree Item => _contentRoot?.Item;

            /// <summary>
            /// Counts this parent's system-model components that carry the name. For example, two
            /// components named "a" give a count of 2 and throw, while one gives 1 and passes.
            /// </summary>
            private static void VerifyUniqueName(string name, Content parent)
            {
                if (parent.Components.OfType<ISystemModelContent>().Count(content => content.Name.Equals(name)) > 1)
                {
                    throw new InvalidOperationException(
                        FormattableString.Invariant($"Name '{name}' is not unique in the parent context.  Names of catalog items must be unique in their context."));
                }
            }

            /// <summary>
            /// Enforces one root per item, and it must be the item this builder created.
            /// </summary>
            private void AddRootLevelSystemModelContentToTree(ITree catalogItem, ISystemModelContent rootContent)
            {
                if (_item == null)
                {
                    throw new InvalidOperationException("Catalog item must be created.");
                }

                if (!ReferenceEquals(_item, catalogItem))
                {
                    throw new InvalidOperationException("catalogItem must be same as initially created item.");
                }

                if (_item.Roots.Any())
                {
                    throw new InvalidOperationException(
                        FormattableString.Invariant($"Catalog item ({((ISystemModelContent)catalogItem).Name}) already has a root process ({_item.Roots.First().Name})"));
                }

                _item.AddRoot((SystemModelContent)rootContent);
                // Stamps the root with the qualified name of the item it belongs to.
                SetValue(rootContent, FacadeSymbols.CatalogItemName, ((ICatalogTree)catalogItem).CatalogItemName);
            }

            /// <summary>
            /// A null namespace, or one containing '[', ']', ',' or ';', is rejected.
            /// </summary>
            private static void ValidateNamespace(XNamespace itemNamespace)
            {
                if (itemNamespace == null || itemNamespace.ToString().IndexOfAny(new[] { '[', ']', ',', ';' }) >= 0)
                {
                    throw new ArgumentException("Invalid characters in namespace");
                }
            }

            /// <summary>
            /// Rejects names containing '{', '}', '[', ']' or ','. For example, "a,b" throws while
            /// "a.b" passes.
            /// </summary>
            private void VerifyName(string name)
            {
                if (name.IndexOfAny(new[] { '{', '}', '[', ']', ',' }) >= 0)
                {
                    throw new ArgumentException("Name contains invalid character");
                }
            }

            /// <summary>
            /// Copies the whole referenced tree into the item being built. When a name is given,
            /// only the source root is renamed, and the copy of that root is returned.
            /// </summary>
            private SystemModelContent CloneCatalogItem(string name, ICatalogTree item)
            {
                var renames = (name == null)
                    ? null
                    : new Dictionary<ISystemModelContent, string>(1)
                                {
                                    {item.Roots.First(), name}
                                };

                // The always-true predicate makes Traverse include every node of the source tree.
                var mappedContents = _item.CloneContentInternal(((Tree)item).Traverse(x => true, false), false, renames, null);

                // The returned map goes from originals to copies, so indexing by the source root
                // yields the copied root.
                SystemModelContent resultContent = mappedContents[item.Roots.Cast<SystemModelContent>().First()];

                if (name != null)
                {
                    resultContent.SetValue(Symbols.AliasName, name);
                }

                return resultContent;
            }

            private void RegisterOrphanedContent(ISystemModelContent content)
            {
                _orphanedContent.Add(content);
            }
        }

        /// <summary>
        /// Constructs CatalogItems from CatalogItemExportMetadataViews.
        /// </summary>
        private sealed class CatalogItemRegistrationStrategy
            : MetadataRegistrationStrategy<ICatalogItemExport, ICatalogItemExportMetadataView>
        {
            /// <summary>
            /// Catalog whose metadata builders and UpdateItem receive the exported items.
            /// </summary>
            private readonly Catalog _catalog;

            /// <summary>
            /// Initializes a new instance of the <see cref="CatalogItemRegistrationStrategy"/> class.
            /// </summary>
            /// <param name="host"><see cref="ICompositionHost"/> passed to the base strategy.</param>
            /// <param name="helper"><see cref="IMetadataRegistrationHelper"/> passed to the base strategy.</param>
            /// <param name="catalog">Catalog to register items to.</param>
            public CatalogItemRegistrationStrategy(ICompositionHost host, IMetadataRegistrationHelper helper, Catalog catalog)
                : base(host, helper)
            {
                _catalog = catalog;
            }

            /// <inheritdoc />
            protected override XNamespace GetNamespace(ICatalogItemExportMetadataView metadataView)
            {
                // The namespace comes from parsing the expanded name. For example, "{ns}Item"
                // gives ns.
                return XName.Get(metadataView.ExpandedItemName).Namespace;
            }

            /// <inheritdoc />
            protected override bool TryGetErrorMessage(ICatalogItemExportMetadataView metadataView, out string errorMessage)
            {
                // Prefixes the combined view errors so the message names the kind of export that
                // failed.
                if (MetadataSerializationUtilities.TryGetCombinedErrorMessage(metadataView, out errorMessage))
                {
                    errorMessage = "There were errors on an exported catalog item:\n" + errorMessage;
                    return true;
                }

                return false;
            }

            /// <inheritdoc />
            protected override void RegisterExport(IMetadataRegistrationHelper helper, Lazy<ICatalogItemExport, ICatalogItemExportMetadataView> export)
            {
                // Kind and access modifier come first, followed by the remaining entries converted
                // from the metadata view.
                var items = new[]
                    {
                        new KeyValuePair<XName, object>(CatalogMetadataKeys.Kind, export.Metadata.ExpandedKindName),
                        new KeyValuePair<XName, object>(CatalogMetadataKeys.AccessModifier, export.Metadata.AccessModifier),
                    }
                    .Concat(MetadataSerializationUtilities.ToMetadataDictionaryItems(export.Metadata));
                XName name = (XName)export.Metadata.ExpandedItemName;
                CatalogMetadataDictionaryBuilder metadataBuilder = helper.GetOrCreateMetadataDictionaryBuilder(name, _catalog.CreateCatalogMetadataDictionaryBuilder);
                // The export instance is not created until the item is first requested through
                // GetItem.
                _catalog.UpdateItem(metadataBuilder, name, items, builder => BuildCatalogItem(builder, export));
            }

            private static void BuildCatalogItem(ICatalogItemBuilder builder, Lazy<ICatalogItemExport, ICatalogItemExportMetadataView> export)
            {
                // A CompositionException thrown while obtaining or running the export is logged
                // rather than rethrown. The builder then may hold no item, and ValidateAndAddItem
                // inserts nothing. Other exceptions propagate.
                try
                {
                    export.Value.Build(builder);
                }
                catch (System.ComponentModel.Composition.CompositionException e)
                {
                    // Only the first root cause is reported.
                    var ex = e.GetRootCauses()[0];
                    Log.ReportError(3402262665u, ex, ex.Message);
                }
            }
        }

        /// <summary>
        /// Uses CatalogMetadataAddendumMetadataViews to add to existing CatalogItems.
        /// </summary>
        private sealed class CatalogMetadataAddendumRegistrationStrategy
            : MetadataRegistrationStrategy<ICatalogMetadataAddendum, IMetadataAddendumMetadataView>
        {
            /// <summary>
            /// Catalog whose metadata builders receive the addendum entries.
            /// </summary>
            private readonly Catalog _catalog;

            /// <summary>
            /// Initializes a new instance of the <see cref="CatalogMetadataAddendumRegistrationStrategy"/> class.
            /// </summary>
            /// <param name="host"><see cref="ICompositionHost"/> passed to the base strategy.</param>
            /// <param name="helper"><see cref="IMetadataRegistrationHelper"/> passed to the base strategy.</param>
            /// <param name="catalog">Catalog to add metadata to.</param>
            public CatalogMetadataAddendumRegistrationStrategy(ICompositionHost host, IMetadataRegistrationHelper helper, Catalog catalog)
                : base(host, helper)
            {
                _catalog = catalog;
            }

            /// <inheritdoc />
            protected override XNamespace GetNamespace(IMetadataAddendumMetadataView metadataView)
            {
                // Same "{ns}Item" parsing as for item exports.
                return XName.Get(metadataView.ExpandedItemName).Namespace;
            }

            /// <inheritdoc />
            protected override bool TryGetErrorMessage(IMetadataAddendumMetadataView metadataView, out string errorMessage)
            {
                // Prefixes the combined view errors so the message names the kind of export that
                // failed.
                if (MetadataSerializationUtilities.TryGetCombinedErrorMessage(metadataView, out errorMessage))
                {
                    errorMessage = "There were errors on an exported catalog metadata addendum:\n" + errorMessage;
                    return true;
                }

                return false;
            }

            /// <inheritdoc />
            protected override void RegisterExport(IMetadataRegistrationHelper helper, Lazy<ICatalogMetadataAddendum, IMetadataAddendumMetadataView> export)
            {
                var name = (XName)export.Metadata.ExpandedItemName;
                CatalogMetadataDictionaryBuilder metadataBuilder = helper.GetOrCreateMetadataDictionaryBuilder(name, _catalog.CreateCatalogMetadataDictionaryBuilder);
                // Adds entries only and never an ItemKey supplier, so an addendum cannot make an
                // item buildable on its own.
                metadataBuilder.AddRange(MetadataSerializationUtilities.ToMetadataDictionaryItems(export.Metadata));
            }
        }

        /// <summary>
        /// Helper used to validate and register callbacks and metadata
        /// </summary>
        private sealed class RegisterCallbacksAndMetadataHelper : IRegisterCallbacksAndMetadataHelper
        {
            private readonly ICurator _curator;
            private readonly XNamespace _namespace;

            /// <summary>
            /// Both dictionaries use Add, so registering the same local name twice in one helper
            /// throws ArgumentException.
            /// </summary>
            public RegisterCallbacksAndMetadataHelper(ICurator curator, XNamespace itemNamespace)
            {
                _curator = curator;
                _namespace = itemNamespace;
                Callbacks = new Dictionary<XName, Action<ICatalogBuilderHelper>>();
                MetadataItems = new Dictionary<XName, IEnumerable<KeyValuePair<XName, object>>>();
            }

            public IDictionary<XName, Action<ICatalogBuilderHelper>> Callbacks { get; }
            public IDictionary<XName, IEnumerable<KeyValuePair<XName, object>>> MetadataItems { get; }

            public void RegisterBuildItemCallback(string catalogItemName, Action<ICatalogBuilderHelper> buildItemAction)
            {
                var name = _namespace + catalogItemName;
                Callbacks.Add(name, buildItemAction);
            }

            public void AddMetadata(string catalogItemName, CatalogMetadataBuilder metadata)
            {
                var name = _namespace + catalogItemName;
                // Metadata is built immediately at registration time, not when the item is
                // requested.
                var items = metadata.Build();
                MetadataItems.Add(name, items);
            }
        }

        /// <summary>
        /// Placeholder root that just contains the catalog item being built within a callback
        /// </summary>
        private sealed class TemporaryContentRoot : Element
        {
            /// <summary>
            /// Adopting the tree gives the item a parent and hierarchy while its build callback
            /// runs.
            /// </summary>
            public TemporaryContentRoot(ICatalogTree tree)
            {
                Item = tree;
                AdoptComponent((Element)tree);
            }

            public ICatalogTree Item { get; }

            /// <summary>
            /// The only component is the item being built.
            /// </summary>
            public override IEnumerable<Element> Components => new[] { (Element)Item };

            public override ElementState State => ElementState.Deserialized | ElementState.InHierarchy;
        }
        #endregion

        #region Serialization

        string ISerializationRoot.PathFromCatalogRoot(ISystemModelContent content)
        {
            // The dictionary indexer throws KeyNotFoundException for content whose item has not
            // been built and validated.
            return _pathFromCatalogRoot[content];
        }

        string ISerializationRoot.GetEscapedContentIdentifier(Content content)
        {
            return CatalogItemUtilities.GetEscapedContentIdentifier(content);
        }

        /// <summary>
        /// Does nothing, because the catalog creates no envoys.
        /// </summary>
        void ISerializationRoot.CreateEnvoys(Element element, IElementServices elementServices)
        {
        }

        IEnumerable<string> ISerializationRoot.GetNamespacesForSerialization(ISystemModelContent content)
        {
            // If the content's tree is not an ICatalogTree, null is passed on.
            return CatalogItemUtilities.GetNamespacesForSerialization(content.GetTree() as ICatalogTree);
        }

        bool ISerializationRoot.DoNotSetupDerivativeChain(ISystemModelContent content)
        {
            // Always true for every catalog content.
            return true;
        }

        bool ISerializationRoot.IsRecomposable(XName catalogItemName)
        {
            // Returns false when the item carries no recomposition metadata.
            var recomposeMetadata = RecompositionMetadata.GetFrom(this.GetMetadata(catalogItemName));
            return recomposeMetadata != null && recomposeMetadata.IsRecomposable;
        }
        #endregion
    }
}
