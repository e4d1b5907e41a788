/*
 * Builds the catalog of instantiable items from registered metadata and exposes it through
 * ICatalog lookups and serialization callbacks. The three registration strategies from
 * IMetadataRegistrationStrategyFactory.Create put each item's metadata into a per-name dictionary
 * builder. Alongside that metadata they store, under ItemKey, a Lazy that runs the item's build
 * callback only when the item is first requested. Building runs the callback against a fresh
 * CatalogItemBuilder, then checks for orphans, makes properties read-only, validates kinds and
 * contents, records relative paths and inserts the tree as a component. Lookups by kind use a
 * kind-to-names map that is computed once from the metadata present at first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// The standard catalog of instantiable blocks for a flavor.
    /// </summary>
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(ICatalog))]
    [Export(typeof(IMetadataRegistrationStrategyFactory))]
    [NoTwoStageConstruction]
    internal sealed class Catalog : Element, ICatalog, IMetadataRegistrationStrategyFactory, ISerializationRoot, IHostContainer
    {
        /// <summary>
        /// Metadata key under which each item's Lazy tree is stored; UpdateItem writes it and the
        /// private GetItem reads it back.
        /// </summary>
        private static readonly XName ItemKey = XName.Get("CatalogMetadata.Item", "http://www.ni.com/SystemDesigner/SystemModelCore");
        private readonly IMetadataRegistry _metadataRegistry;
        /// <summary>
        /// Maps each kind to the names of items declaring it; built by CreateKindLookup on first
        /// access. The same object is also the lock guarding component insertion and updates to the
        /// path map.
        /// </summary>
        private readonly Lazy<IReadOnlyDictionary<KindInfo, ISet<XName>>> _kindLookup;
        private readonly IKindRegistry _kindRegistry;
        /// <summary>
        /// Resolved from the host only on first use, by builders or registration helpers.
        /// </summary>
        private Lazy<ICurator> _curator;
        /// <summary>
        /// Filled by ValidateItem with each built tree's content and read by
        /// ISerializationRoot.PathFromCatalogRoot.
        /// </summary>
        private readonly Dictionary<ISystemModelContent, string> _pathFromCatalogRoot = new Dictionary<ISystemModelContent, string>();
        
        [ImportingConstructor]
        public Catalog(Composition.ICompositionHost host, IKindRegistry kindRegistry)
        {
            Host = host;
            // The metadata registry is resolved at construction, while the curator waits until
            // first use.
            _metadataRegistry = host.GetSharedExportedValue<IMetadataRegistry>();
            _curator = new Lazy<ICurator>(() => Host.GetSharedExportedValue<ICurator>());
            _kindLookup = new Lazy<IReadOnlyDictionary<KindInfo, ISet<XName>>>(CreateKindLookup);
            _kindRegistry = kindRegistry;
        }

        public Composition.ICompositionHost Host { get; }

        /// <inheritdoc />
        public ICatalogTree GetItem(XName name)
        {
            // Resolves the metadata first and then reads its lazy item, so the first call for a
            // name runs that item's build callback; a null metadata result yields null.
            return GetItem(GetMetadata(name));
        }

        /// <inheritdoc />
        public CatalogMetadata GetMetadata(XName itemName)
        {
            // The direct cast throws InvalidCastException if the registry holds a metadata object
            // of another type under this name.
            return (CatalogMetadata)_metadataRegistry.GetMetadata(itemName);
        }
        /// <inheritdoc />
        public IReadOnlyDictionary<XName, CatalogMetadata> GetMetadata()
        {
            // Returns a new dictionary holding only entries whose value is CatalogMetadata; other
            // registry entries are dropped.
            return _metadataRegistry.GetMetadata()
                .Where(x => x.Value is CatalogMetadata)
                .ToDictionary(x => x.Key, x => (CatalogMetadata)x.Value);
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components
        {
            get
            {
                // Enumerating this forces every item's Lazy, so it builds all items not yet built.
                // Entries may be null for items registered without a build callback.
                return _metadataRegistry.GetMetadata()
                   .Select(x => x.Value)
                   .OfType<CatalogMetadata>()
                   .Select(GetItem)
                   .Cast<Element>();
            }
        }

        /// <inheritdoc />
        public override ElementState State => ElementState.Initialized;

        private static ICatalogTree GetItem(IMetadataDictionary metadata)
        {
            Lazy<ICatalogTree> item;
            // Metadata without an ItemKey entry, or null metadata, yields null; a stored null Lazy
            // (no callback) is handled by the null-conditional below.
            if (metadata != null && metadata.TryGetValue(ItemKey, out item))
            {
                return item?.Value;
            }
            return null;
        }

        /// <summary>
        /// Runs once per build, after the callback returns: orphan check, read-only properties,
        /// validation, then insertion as a component.
        /// </summary>
        private void ValidateAndAddItem(CatalogItemBuilder helper)
        {
            // Content made by CreateOrphanedProcess or InstantiateCatalogItem stays in this list
            // until AddSubprocess attaches it, so any leftover fails the whole build.
            if (helper.OrphanedContent.Any())
            {
                throw new InvalidOperationException("Processes were left orphaned");
            }

            var item = helper.Item;
            // A callback that never called CreateCatalogItem leaves Item null; nothing is
            // validated or inserted and the build result is null.
            if (item != null)
            {
                foreach (var content in item.SelfAndDescendantContent)
                {
                    ((SystemModelContent)content).MakePropertiesReadOnly();
                }
                ValidateItem(item);
                // Insertion takes the same lock as the path-map update in ValidateItem, so
                // concurrent builds do not interleave these changes.
                lock (_kindLookup)
                {
                    OnComponentInserted((Element)item);
                }
            }
        }

        private void ValidateItem(ICatalogTree item)
        {
            // Looks up the metadata by the tree's own item name, so the name given to
            // CreateCatalogItem must resolve to registered metadata.
            var metadata = GetMetadata(item.CatalogItemName);
            var firstRootContent = item.Roots.FirstOrDefault();
            // Compares the first root's kind with the metadata kind. With no roots the left side
            // is null, so a rootless item passes only when the metadata kind is also null.
            if (firstRootContent?.Kind != metadata.Kind)
            {
                throw new InvalidOperationException("kind doesn't match with specified in metadata");
            }
            if (firstRootContent != null)
            {
                lock (_kindLookup)
                {
                    // Records each content's path relative to the tree root into the shared map
                    // used during serialization.
                    SystemModelSerializationUtilities.UpdateMapOfTreeContentsToRelativePathFromRoot(item, _pathFromCatalogRoot);
                }
            }
            foreach (var content in item.SelfAndDescendantContent)
            {
                // Every content of the tree, not just the roots, is validated against the item's
                // metadata.
                ValidationService.Validate(content, metadata);
            }
        }

        private ICatalogTree BuildItemCallbackWrapper(XName name, Action<ICatalogItemBuilder> buildItemCallback)
        {
            // A new builder per build, using the namespace of the registered name, so local names
            // given to the builder resolve in that namespace.
            var helper = new CatalogItemBuilder(this, name.Namespace, _curator.Value, _kindRegistry);
            buildItemCallback(helper);
            ValidateAndAddItem(helper);
            return helper.Item;
        }

        private void UpdateItem(CatalogMetadataDictionaryBuilder metadataBuilder, XName catalogItemName,
            IEnumerable<KeyValuePair<XName, object>> metadataItems, Action<ICatalogItemBuilder> buildItemCallback)
        {
            // The Lazy defers building until first access and runs the callback at most once. The
            // default Lazy mode caches a thrown exception and rethrows it on later accesses. A
            // null callback stores a null Lazy, so GetItem returns null for that name.
            Lazy<ICatalogTree> lazyItem = buildItemCallback == null ? null : new Lazy<ICatalogTree>(() => BuildItemCallbackWrapper(catalogItemName, buildItemCallback));
            // Caller-supplied metadata is added first, then the item entry.
            metadataBuilder.AddRange(metadataItems);
            metadataBuilder.Add(ItemKey, lazyItem);
        }

        private void RegisterCallbacksAndMetadata(ICatalogBuilder builder, IRegistrantCapabilities capabilities,
            IMetadataRegistrationHelper metadataRegistrationHelper)
        {
            // Single requires the registrant to have exactly one associated namespace; zero or
            // several throws InvalidOperationException.
            var helper = new RegisterCallbacksAndMetadataHelper(_curator.Value, capabilities.AssociatedNamespaces.Single());
            // The builder fills the helper's callback and metadata dictionaries; AddItems then
            // moves them into the shared metadata builders.
            builder.RegisterCallbacksAndMetadata(helper);
            AddItems(helper, metadataRegistrationHelper);
        }

        /// <summary>
        /// Serves as the factory passed to GetOrCreateMetadataDictionaryBuilder; each call makes a
        /// builder with the host's shared kind registry.
        /// </summary>
        private CatalogMetadataDictionaryBuilder CreateCatalogMetadataDictionaryBuilder(XName name)
        {
            return new CatalogMetadataDictionaryBuilder(Host.GetSharedExportedValue<IKindRegistry>());
        }

        /// <summary>
        /// Groups item names by kind. Example: items A and B of kind K and C with no registered
        /// kind give {K: {A, B}}, and C is left out.
        /// </summary>
        private IReadOnlyDictionary<KindInfo, ISet<XName>> CreateKindLookup()
        {
            var badlyInitializedLookup = new Dictionary<KindInfo, ISet<XName>>();
            foreach (var item in GetMetadata())
            {
                var itemName = item.Key;
                var kind = item.Value.Kind;

                // Skip for items with not registered kinds
                if (kind == null) continue;

                ISet<XName> itemNames;
                if (!badlyInitializedLookup.TryGetValue(kind, out itemNames))
                {
                    itemNames = new HashSet<XName>();
                    badlyInitializedLookup.Add(kind, itemNames);
                }
                itemNames.Add(itemName);
            }
            return badlyInitializedLookup;
        }

        /// <inheritdoc />
        public IReadOnlyDictionary<XName, CatalogMetadata> GetMetadata(IEnumerable<KindInfo> kinds)
        {
            // Expands each requested kind to itself and its derived kinds; the set removes
            // overlaps, such as a requested kind that also derives from another requested one.
            HashSet<KindInfo> kindsLookup = new HashSet<KindInfo>();
            {
                foreach (var kind in kinds)
                {
                    kindsLookup.UnionWith(KindInfo.SelfAndDerivedKinds(kind));
                }
            }         

            // Add never meets a duplicate name here, because each item sits under exactly one kind
            // in the lookup and each kind is visited once.
            Dictionary<XName, CatalogMetadata> metadata = new Dictionary<XName, CatalogMetadata>();
            foreach (var kind in kindsLookup)
            {
                ISet<XName> catalogItemNamesForKind;
                if (_kindLookup.Value.TryGetValue(kind, out catalogItemNamesForKind))
                {
                    foreach (var catalogItemName in catalogItemNamesForKind)
                    {
                        // The metadata is re-read from the registry for each name rather than
                        // taken from the lookup.
                        metadata.Add(catalogItemName, GetMetadata(catalogItemName));
                    }
                }
            }
            return metadata;
        }

        /// <inheritdoc />
        IEnumerable<IRegistrationStrategy> IMetadataRegistrationStrategyFactory.Create(
            IMetadataRegistrationHelper helper)
        {
            // One strategy handles ICatalogBuilder exports, which register several items at once
            // through callbacks. One handles single catalog item exports, and one adds addendum
            // metadata to existing items.
            return new List<IRegistrationStrategy>
            {
                new GenericRegistrationStrategy<ICatalogBuilder>(Host,
                    (x, y) => RegisterCallbacksAndMetadata(x, y, helper)),
                new CatalogItemRegistrationStrategy(Host, helper, this),
                new CatalogMetadataAddendumRegistrationStrategy(Host, helper, this)
            };
        }

        private void AddItems(RegisterCallbacksAndMetadataHelper builderHelper, IMetadataRegistrationHelper metadataRegistrationHelper)
        {
            // Validation comes before the loop, so a registrant with a callback but no metadata
            // registers none of its items.
            ValidateMetadata(builderHelper);

            foreach (KeyValuePair<XName, IEnumerable<KeyValuePair<XName, object>>> keyValuePair in builderHelper.MetadataItems)
            {
                XName catalogItemName = keyValuePair.Key;
                IEnumerable<KeyValuePair<XName, object>> metadataItems = keyValuePair.Value;
                Action<ICatalogBuilderHelper> buildItemCallback;
                // A metadata entry without a callback leaves the callback null, which UpdateItem
                // turns into a null item entry.
                builderHelper.Callbacks.TryGetValue(catalogItemName, out buildItemCallback);

                // Builders are shared per item name across strategies, so addenda and item
                // metadata for the same name go into one dictionary.
                var metadataBuilder =
                    metadataRegistrationHelper.GetOrCreateMetadataDictionaryBuilder(catalogItemName,
                        CreateCatalogMetadataDictionaryBuilder);

                UpdateItem(metadataBuilder, catalogItemName, metadataItems, buildItemCallback);
            }
        }

        private void ValidateMetadata(RegisterCallbacksAndMetadataHelper helper)
        {
            // Every callback name must have metadata, while metadata without a callback is
            // allowed. Example: callbacks {A, B} with metadata {A} throws with the message ending
            // ": B", listing local names only.
            HashSet<XName> catalogItemsWithMetadata = helper.MetadataItems.Keys.ToHashSet();

            if (!catalogItemsWithMetadata.IsSupersetOf(helper.Callbacks.Keys))
            {
                var emptyMetadataItems = helper.Callbacks.Keys.Where(x => !catalogItemsWithMetadata.Contains(x))
                    .Select(x => x.LocalName);
                throw new InvalidOperationException(
                    FormattableString.Invariant($"Items were added with callbacks but no metadata: {string.Join(",", emptyMetadataItems)}"));
            }
        }

        string ISerializationRoot.PathFromCatalogRoot(ISystemModelContent content)
        {
            // The dictionary indexer throws KeyNotFoundException for content that was never
            // recorded by ValidateItem.
            return _pathFromCatalogRoot[content];
        }

        string ISerializationRoot.GetEscapedContentIdentifier(Content content)
        {
            return CatalogItemUtilities.GetEscapedContentIdentifier(content);
        }

        /// <summary>
        /// The catalog creates no envoys for its elements.
        /// </summary>
        void ISerializationRoot.CreateEnvoys(Element element, IElementServices elementServices)
        {
        }

        IEnumerable<string> ISerializationRoot.GetNamespacesForSerialization(ISystemModelContent content)
        {
            // Content whose tree is not a catalog tree passes null on to the utility.
            ICatalogTree tree = content.GetTree() as ICatalogTree;
            return CatalogItemUtilities.GetNamespacesForSerialization(tree);
        }

        bool ISerializationRoot.DoNotSetupDerivativeChain(ISystemModelContent content)
        {
            // Returns true for all content.
            return true;
        }

        bool ISerializationRoot.IsRecomposable(XName catalogItemName)
        {
            // An item with no recomposition metadata counts as not recomposable.
            RecompositionMetadata metadata = RecompositionMetadata.GetFrom(GetMetadata(catalogItemName));
            return metadata != null && metadata.IsRecomposable;
        }

        /// <summary>
        /// Allows a catalog item to be built.
        /// </summary>
        private class CatalogItemBuilder : ICatalogItemBuilder, ICatalogBuilderHelper, IPropertyValueSetter
        {
            private readonly Catalog _catalog;
            private readonly XNamespace _namespace;
            private readonly ICurator _curator;
            private readonly IKindRegistry _kindRegistry;
            /// <summary>
            /// Wraps the item so it has a containing element; Item reads through it and stays null
            /// until CreateCatalogItem runs.
            /// </summary>
            private TemporaryContentRoot _contentRoot;
            private CatalogTree _item;
            /// <summary>
            /// Content created unowned; AddSubprocess removes entries, and ValidateAndAddItem fails
            /// if any remain.
            /// </summary>
            private readonly List<ISystemModelContent> _orphanedContent = new List<ISystemModelContent>();

            /// <summary>
            /// Initializes a new instance of the <see cref="CatalogItemBuilder"/> class.
            /// </summary>
            public CatalogItemBuilder(Catalog catalog, XNamespace itemNamespace, ICurator curator, IKindRegistry kindRegistry)
            {
                // An invalid or null namespace throws ArgumentException before any field is set.
                ValidateNamespace(itemNamespace);
                _catalog = catalog;
                _namespace = itemNamespace;
                _curator = curator;
                _kindRegistry = kindRegistry;
            }

            /// <summary>
            /// Gets the item that has been built.
            /// </summary>
            public ICatalogTree Item => _contentRoot?.Item;

            /// <summary>
            /// Gets the content that has not been added to the built item or added to an existing process for building.
            /// </summary>
            public IEnumerable<ISystemModelContent> OrphanedContent => _orphanedContent;
            
            /// <summary>
            /// Gets the kind info for <typeparamref name="TKind"/>.
            /// </summary>
            public KindInfo GetKind<TKind>() where TKind : Kind
            {
                return _curator.GetKind<TKind>();
            }
            
            /// <summary>
            /// Creates the catalog item.
            /// </summary>
            public ICatalogTree CreateCatalogItem(string catalogItemName)
            {
                // Each builder creates at most one item; a second call throws.
                if (_item != null)
                {
                    throw new InvalidOperationException(FormattableString.Invariant($"Catalog item ({_item.CatalogItemName}) already has already been created."));
                }

                VerifyName(catalogItemName);

                // The full item name is the builder's namespace plus the given local name.
                _item = new CatalogTree(_namespace + catalogItemName);
                _contentRoot = new TemporaryContentRoot(_item);
                return _item;
            }

            /// <summary>
            ///  Creates a non-reference or subprocess process with a kind.
            /// </summary>
            public IProcess CreateRootProcess(ITree catalogItem, string name, KindName kind)
            {
                // The kind is resolved before the name check, and for each of the create methods
                // below.
                KindInfo kindInfo = _kindRegistry.GetKind(kind);
                VerifyName(name);
                var process = new Process(name, kindInfo);
                // Throws unless the item exists, is this same tree and has no root yet.
                AddRootLevelSystemModelContentToTree(catalogItem, process);

                //This name and the alias name should always match for root processes.
                this.SetValue(process, Symbols.AliasName, name);
                return process;
            }

            /// <summary>
            ///  Creates a non-reference or subprocess root process with a kind.
            /// </summary>
            public IProcess CreateRootProcess<TKind>(ITree catalogItem, string name) where TKind : ProcessKind
            {
                return CreateRootProcess(catalogItem, name, KindUtilities.GetName<TKind>());
            }

            /// <summary>
            ///  Creates a root channel with a kind.
            /// </summary>
            public IChannel CreateRootChannel(ITree catalogItem, string name, KindName kind)
            {
                var kindInfo = _kindRegistry.GetKind(kind);
                VerifyName(name);
                var channel = new Channel(name, kindInfo);
                AddRootLevelSystemModelContentToTree(catalogItem, channel);

                //This name and the alias name should always match for root channels.
                this.SetValue(channel, Symbols.AliasName, name);
                return channel;
            }

            /// <summary>
            ///  Creates a root channel with a kind.
            /// </summary>
            public IChannel CreateRootChannel<TKind>(ITree catalogItem, string name) where TKind : ChannelKind
            {
                return CreateRootChannel(catalogItem, name, KindUtilities.GetName<TKind>());
            }

            /// <summary>
            /// Creates a non-reference or subprocess process on a parent.
            /// </summary>
            public IProcess CreateSubprocess(IProcess owningProcess, string name, KindName kind)
            {
                KindInfo kindInfo = _kindRegistry.GetKind(kind);
                VerifyName(name);
                var process = new Process(name, kindInfo);
                // AddSubprocess already checks name uniqueness and clears the orphan entry for
                // this process.
                AddSubprocess(owningProcess, process);
                this.SetValue(process, Symbols.AliasName, name);
                // Runs after insertion, so the new process is counted among the parent's
                // components.
                VerifyUniqueName(name, (Process)owningProcess);
                return process;
            }

            /// <summary>
            /// Creates a non-reference or subprocess process on a parent.
            /// </summary>
            public IProcess CreateSubprocess<TKind>(IProcess owningProcess, string name) where TKind : ProcessKind
            {
                return CreateSubprocess(owningProcess, name, KindUtilities.GetName<TKind>());
            }

            /// <summary>
            /// Creates non-reference or subprocess process which is not owned by any other content.
            /// </summary>
            /// <remarks>
            /// Orphaned content must be added to a process to be added to the built tree.
            /// </remarks>
            public IProcess CreateOrphanedProcess(string name, KindName kind)
            {
                KindInfo kindInfo = _kindRegistry.GetKind(kind);
                VerifyName(name);
                var process = new Process(name, kindInfo);
                this.SetValue(process, Symbols.AliasName, name);
                // The process stays an orphan, failing the build, until AddSubprocess attaches it
                // to a parent.
                RegisterOrphanedContent(process);
                return process;
            }

            /// <summary>
            /// Creates non-reference or subprocess process which is not owned by any other content.
            /// </summary>
            /// <remarks>
            /// Orphaned content must be added to a process to be added to the built tree.
            /// </remarks>
            public IProcess CreateOrphanedProcess<TKind>(string name) where TKind : ProcessKind
            {
                return CreateOrphanedProcess(name, KindUtilities.GetName<TKind>());
            }

            /// <summary>
            /// Adds a subprocess to a non-reference process.
            /// </summary>
            public void AddSubprocess(IProcess owningProcess, IProcess childProcess)
            {
                ((Process)owningProcess).AddSubprocess((Process)childProcess);
                //We always want to verify the name uniqueness when adding a subprocess.
                if (!String.IsNullOrEmpty(childProcess.Name))
                    VerifyUniqueName(childProcess.Name, (Process)owningProcess);
                // Removing content that was never an orphan is a no-op, so attaching newly created
                // processes is fine.
                _orphanedContent.Remove(childProcess);
            }

            /// <summary>
            /// Instantiates a catalog item.
            /// </summary>
            public ISystemModelContent InstantiateCatalogItem(XName catalogItemName, string name)
            {
                // May trigger the other item's build through its Lazy. If an item instantiates
                // itself, directly or through a cycle, the Lazy throws InvalidOperationException.
                ICatalogTree item = _catalog.GetItem(catalogItemName);
                if (item == null)
                {
                    throw new InvalidOperationException(FormattableString.Invariant($"Catalog item name ({catalogItemName}) cannot be found."));
                }
                // The clone is registered as an orphan and must be attached with AddSubprocess
                // before the build ends.
                SystemModelContent result = CloneCatalogItem(name, item);
                RegisterOrphanedContent(result);
                return result;
            }

            /// <summary>
            /// Creates a channel.
            /// </summary>
            public IChannel CreateChannel(IProcess parent, string name, KindName channelKind, IEnumerable<IPort> endpoints)
            {
                KindInfo kindInfo = _kindRegistry.GetKind(channelKind);
                VerifyName(name);
                // The channel is created on the given parent with the given endpoints; uniqueness
                // is checked against the parent afterwards.
                Channel channel = Channel.Create(parent, name, kindInfo, endpoints);

                //Channels created like this are always aliased.
                this.SetValue(channel, Symbols.AliasName, name);
                VerifyUniqueName(name, (Process)parent);
                return channel;
            }

            /// <summary>
            /// Creates a channel with a kind.
            /// </summary>
            public IChannel CreateChannel<TKind>(IProcess parent, string name, IEnumerable<IPort> endpoints) where TKind : ChannelKind
            {
                return CreateChannel(parent, name, KindUtilities.GetName<TKind>(), endpoints);
            }

            /// <summary>
            /// Creates a port.
            /// </summary>
            public IPort CreatePort(IProcess process, string portName, KindName portKind, ValriTor portDataType)
            {
                KindInfo kindInfo = _kindRegistry.GetKind(portKind);
                VerifyName(portName);
                Port port = new Port(portName, kindInfo);
                ((Process)process).AddPort(port);
                // The data type is set before the alias.
                this.SetValue(port, Symbols.DataType, portDataType);

                //Ports created like this are always aliased
                this.SetValue(port, Symbols.AliasName, portName);
                // Checked after AddPort, so two like-named components of the process, ports or
                // otherwise, make the count exceed one.
                VerifyUniqueName(portName, (Process)process);
                return port;
            }

            /// <summary>
            /// Creates a port with a kind.
            /// </summary>
            public IPort CreatePort<TKind>(IProcess process, string portName, ValriTor portDataType) where TKind : PortKind
            {
                return CreatePort(process, portName, KindUtilities.GetName<TKind>(), portDataType);
            }

            /// <inheritdoc />
            public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
            {
                ((SystemModelContent) content).SetValue(symbol, value);
            }

            /// <summary>
            /// Gets the catalog metadata for a catalog item.
            /// </summary>
            /// <returns>The metadata.</returns>
            public CatalogMetadata GetCatalogMetadata(string catalogItemName)
            {
                // The local name is resolved in this builder's namespace.
                return _catalog.GetMetadata(_namespace+catalogItemName);
            }

            /// <summary>
            /// Registers a catalog item's instantiate command.
            /// </summary>
            /// <param name="command">The custom instantiate command.</param>
            public void RegisterCustomInstantiateCommand(IInstantiateCommand command)
            {
                // Needs CreateCatalogItem first and allows only one custom command per item.
                if(_item == null)
                {
                    throw new InvalidOperationException("Catalog item must be created before custom instantiate command is registered.");
                }
                if(_item.InstantiateCommand != null)
                {
                    throw new InvalidOperationException(FormattableString.Invariant($"Catalog item <{_item.CatalogItemName}> already has a custom instantiate command registered."));
                }
                _item.InstantiateCommand = command;
            }

            /// <summary>
            /// Gets a high level helper
            /// </summary>
            public T GetHighLevelHelper<T>() where T : IHighLevelCatalogBuilderHelper
            {
                // The export is non-shared, so each call gets a new instance, initialized with
                // this builder. The cast requires the export to derive from HighLevelHelper,
                // otherwise it throws InvalidCastException.
                var helper = (HighLevelHelper)(object)_catalog.Host.GetNonSharedExportedValue<T>();
                helper.Init(this, _kindRegistry);
                return (T)(IHighLevelCatalogBuilderHelper)helper;
            }

            /// <summary>
            /// Counts the parent's components with this exact, case-sensitive name after insertion.
            /// Example: an existing "A" plus a new "A" gives a count of 2 and throws.
            /// </summary>
            private static void VerifyUniqueName(string name, Content parent)
            {
                int count = parent.Components.OfType<ISystemModelContent>().Count(content => content.Name.Equals(name));
                if (count > 1)
                {
                    throw new InvalidOperationException(FormattableString.Invariant($"Name '{name}' is not unique in the parent context.  Names of catalog items must be unique in their context."));
                }
            }

            private void AddRootLevelSystemModelContentToTree(ITree catalogItem, ISystemModelContent rootContent)
            {
                if (_item == null)
                {
                    throw new InvalidOperationException("Catalog item must be created.");
                }
                if (_item != catalogItem)
                {
                    throw new InvalidOperationException("catalogItem must be same as initially created item.");
                }
                // A catalog item holds exactly one root; a second root process or channel throws.
                if (_item.Roots.Any())
                {
                    throw new InvalidOperationException(FormattableString.Invariant($"Catalog item ({catalogItem.Name}) already has a root process ({_item.Roots.First().Name})"));
                }
                _item.AddRoot((SystemModelContent) rootContent);
                // Tags the root with the full item name, so the root can be traced back to its
                // catalog item.
                this.SetValue(rootContent, FacadeSymbols.CatalogItemName, ((ICatalogTree)catalogItem).CatalogItemName);
            }

            private static void ValidateNamespace(XNamespace itemNamespace)
            {
                // XContainer.AddAttribute will throw an XmlException if the namespace contains invalid characters for an XName.
                // This affects most accessors on XAttributes/XElements.
                // '[' and ']', while invalid XName characters, are used in our metadata system to denote multiple namespaces.
                if (itemNamespace == null || itemNamespace.ToString().IndexOfAny(new[] { '[', ']', ',', ';' }) >= 0)
                {
                    throw new ArgumentException("Invalid characters in namespace");
                }
            }

            private void VerifyName(string name)
            {
                // Braces are rejected because they delimit the namespace in XName's expanded
                // "{namespace}local" form. Square brackets and commas follow the namespace rule
                // above.
                if (name.IndexOfAny(new[] { '{', '}', '[', ']', ',' }) >= 0)
                {
                    throw new ArgumentException("Name contains invalid character");
                }
            }

            private SystemModelContent CloneCatalogItem(string name, ICatalogTree item)
            {
                // A null name keeps the source root's name; otherwise the first root is mapped to
                // its new name for the clone.
                var renamedRootProcess = name == null ? null : new Dictionary<ISystemModelContent, string>(1) { { item.Roots.First(), name } };
                // Clones every content of the source tree into this builder's item and returns the
                // clone of the source's first root. A source item with no root makes First throw.
                var content = _item.CloneContentInternal(((Tree)item).Traverse(x => true, false), false, renamedRootProcess)[item.Roots.Cast<SystemModelContent>().First()];
                // Aliases the renamed clone, matching how directly created content is aliased.
                if (name != null) SetValue(content, Symbols.AliasName, name);
                return content;
            }

            private void RegisterOrphanedContent(ISystemModelContent content)
            {
                _orphanedContent.Add(content);
            }
        }

        /// <summary>
        /// Collects one registrant's callbacks and metadata keyed by full item name; registering
        /// the same local name twice in either dictionary throws ArgumentException from
        /// Dictionary.Add.
        /// </summary>
        private class RegisterCallbacksAndMetadataHelper : IRegisterCallbacksAndMetadataHelper
        {
            private readonly ICurator _curator;
            private readonly XNamespace _namespace;

            public RegisterCallbacksAndMetadataHelper(ICurator curator, XNamespace itemNamespace)
            {
                _curator = curator;
                _namespace = itemNamespace;
                Callbacks = new Dictionary<XName, Action<ICatalogBuilderHelper>>();
                MetadataItems =
                    new Dictionary<XName, IEnumerable<KeyValuePair<XName, object>>>();
            }

            public IDictionary<XName, Action<ICatalogBuilderHelper>> Callbacks { get; }
            public IDictionary<XName, IEnumerable<KeyValuePair<XName, object>>> MetadataItems { get; }
            
            public void RegisterBuildItemCallback(string catalogItemName, Action<ICatalogBuilderHelper> buildItemAction)
            {
                var itemName = _namespace + catalogItemName;
                Callbacks.Add(itemName, buildItemAction);
            }

            public void AddMetadata(string catalogItemName, CatalogMetadataBuilder metadata)
            {
                var itemName = _namespace + catalogItemName;
                // The metadata is built at registration time, while the item itself is built later
                // through its Lazy.
                var metadataItem = metadata.Build();
                MetadataItems.Add(itemName, metadataItem);
            }
        }

        /// <summary>
        /// An empty containing element that can be passed into the tree constructor to create a
        /// catalog item. This element should not be used in any other place.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces",
            Justification = "Conceptually this element contains a catalog item")]
        private class TemporaryContentRoot : Element
        {
            public TemporaryContentRoot(ICatalogTree tree)
            {
                Item = tree;
            }

            public ICatalogTree Item { get; }

            public override IEnumerable<Element> Components
            {
                get { return new[] {(Element)Item}; }
            }

            public override ElementState State => ElementState.Initialized;
        }

        /// <summary>
        /// Registers one catalog item per export. It puts the kind and access modifier ahead of the
        /// export's own metadata and defers the build to the export's Build method.
        /// </summary>
        private class CatalogItemRegistrationStrategy : MetadataRegistrationStrategy<ICatalogItemExport,
            ICatalogItemExportMetadataView>
        {
            private readonly Catalog _catalog;

            public CatalogItemRegistrationStrategy(Composition.ICompositionHost host, IMetadataRegistrationHelper helper,
                Catalog catalog) : base(host, helper)
            {
                _catalog = catalog;
            }

            protected override XNamespace GetNamespace(ICatalogItemExportMetadataView metadataView)
            {
                // XName.Get parses the expanded "{namespace}local" string, so the namespace comes
                // from the item name.
                return XName.Get(metadataView.ExpandedItemName).Namespace;
            }

            protected override bool TryGetErrorMessage(ICatalogItemExportMetadataView metadataView,
                out string errorMessage)
            {
                if (MetadataSerializationUtilities.TryGetCombinedErrorMessage(metadataView, out errorMessage))
                {
                    errorMessage = "There were errors on an exported catalog item:\n" + errorMessage;
                    return true;
                }
                return false;
            }

            protected override void RegisterExport(IMetadataRegistrationHelper helper,
                Lazy<ICatalogItemExport, ICatalogItemExportMetadataView> export)
            {
                // The kind entry is what CreateKindLookup and ValidateItem later read through the
                // metadata's Kind.
                var catalogItemAdditionalMetadataItems = new[]
                {
                    new KeyValuePair<XName, object>(CatalogMetadataKeys.Kind, export.Metadata.ExpandedKindName),
                    new KeyValuePair<XName, object>(CatalogMetadataKeys.AccessModifier, export.Metadata.AccessModifier)
                };
                var catalogItemMetadata =
                    catalogItemAdditionalMetadataItems.Concat(MetadataSerializationUtilities.ToMetadataDictionaryItems(export.Metadata));

                var catalogItemName = (XName)export.Metadata.ExpandedItemName;
                var metadataBuilder = helper.GetOrCreateMetadataDictionaryBuilder(catalogItemName,
                    _catalog.CreateCatalogMetadataDictionaryBuilder);

                // The lambda becomes the item's lazy build, so the export's value is created only
                // when the item is first requested.
                _catalog.UpdateItem(
                    metadataBuilder,
                    catalogItemName,
                    catalogItemMetadata,
                    x => BuildCatalogItem(x, export));
            }

            private static void BuildCatalogItem(ICatalogItemBuilder builder,
                Lazy<ICatalogItemExport, ICatalogItemExportMetadataView> export)
            {
                // Only CompositionException is caught; it is logged and the build continues into
                // ValidateAndAddItem with whatever the builder holds. Other exceptions propagate
                // out of the Lazy.
                try
                {
                    export.Value.Build(builder);
                }
                catch (CompositionException e)
                {
                    // Reports the first root cause, so the caught exception must carry at least
                    // one.
                    var exceptionToReport = e.RootCauses[0];
                    Log.ReportError(3402262665, exceptionToReport, exceptionToReport.Message);
                }
            }
        }

        /// <summary>
        /// Adds extra metadata to an item registered by another strategy, through the shared
        /// per-name builder; it supplies no build callback.
        /// </summary>
        private class CatalogMetadataAddendumRegistrationStrategy : MetadataRegistrationStrategy<ICatalogMetadataAddendum,
            IMetadataAddendumMetadataView>
        {
            private readonly Catalog _catalog;

            public CatalogMetadataAddendumRegistrationStrategy(Composition.ICompositionHost host, IMetadataRegistrationHelper helper,
                Catalog catalog) : base(host, helper)
            {
                _catalog = catalog;
            }

            protected override XNamespace GetNamespace(IMetadataAddendumMetadataView metadataView)
            {
                return XName.Get(metadataView.ExpandedItemName).Namespace;
            }

            protected override bool TryGetErrorMessage(IMetadataAddendumMetadataView metadataView,
                out string errorMessage)
            {
                if (MetadataSerializationUtilities.TryGetCombinedErrorMessage(metadataView, out errorMessage))
                {
                    errorMessage = "There were errors on an exported catalog metadata addendum:\n" + errorMessage;
                    return true;
                }
                return false;
            }

            protected override void RegisterExport(IMetadataRegistrationHelper helper,
                Lazy<ICatalogMetadataAddendum, IMetadataAddendumMetadataView> export)
            {
                // The name comes from the export's expanded item name, so it must match the target
                // item's full name to merge into its dictionary.
                var catalogItemName = (XName)export.Metadata.ExpandedItemName;
                helper.GetOrCreateMetadataDictionaryBuilder(catalogItemName,
                        _catalog.CreateCatalogMetadataDictionaryBuilder)
                    .AddRange(MetadataSerializationUtilities.ToMetadataDictionaryItems(export.Metadata));
            }
        }
    }
}
