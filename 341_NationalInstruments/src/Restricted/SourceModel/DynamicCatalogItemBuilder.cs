/*
 * Wraps an ICatalogItemBuilder and forwards most catalog-building calls to it unchanged, so code
 * that expects the dynamic builder interfaces can reuse an existing builder. Two lookups go
 * elsewhere: kinds by name and property symbols come from registries fetched lazily from the
 * composition host on first use. It remembers the tree from the latest CreateCatalogItem call in
 * CatalogTree, and passes itself into high-level helpers so their later calls come back through
 * this wrapper. The process factory and root channel members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SystemModel;


namespace NationalInstruments.Restricted.SourceModel
{

    /// <summary>
    /// Dynamic catalog item builder.
    /// </summary>
    internal class DynamicCatalogItemBuilder : IDynamicCatalogItemBuilder, ICatalogBuilderHelper, IPropertyValueSetter
    {
        /// <summary>
        /// Wrapped builder that receives almost every forwarded call; it is set once in the
        /// constructor.
        /// </summary>
        private ICatalogItemBuilder _builder;
        private Lazy<IDynamicPropertySymbolRegistry> _symbolRegistry;
        private Lazy<IKindRegistry> _kindRegistry;

        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicCatalogItemBuilder"/> class.
        /// </summary>
        /// <param name="builder">The actual builder.</param>
        /// <param name="host">The composition host.</param>
        public DynamicCatalogItemBuilder(ICatalogItemBuilder builder, ICompositionHost host)
        {
            _builder = builder;
            // The symbol registry is resolved from the host on the first GetSymbol call rather
            // than at construction, so creating this wrapper does not need the registry to exist
            // yet.
            _symbolRegistry = new Lazy<IDynamicPropertySymbolRegistry>(
                () => host.GetSharedExportedValue<IDynamicPropertySymbolRegistry>());
            // The kind registry is shared by GetKind(XName) and GetHighLevelHelper; Lazy runs the
            // host lookup once and reuses the result for later calls.
            _kindRegistry = new Lazy<IKindRegistry>(
                () => host.GetSharedExportedValue<IKindRegistry>());
        }

        /// <inheritdoc />
        public ICatalogTree CreateCatalogItem(string catalogItemName)
        {
            // Stores the new tree before returning it; CatalogTree stays null until this runs, and
            // each later call replaces it.
            return CatalogTree = _builder.CreateCatalogItem(catalogItemName);
        }

        /// <inheritdoc />
        public void AddSubprocess(IProcess owningProcess, IProcess childProcess)
        {
            _builder.AddSubprocess(owningProcess, childProcess);
        }

        /// <inheritdoc />
        public IChannel CreateChannel(IProcess parent, string name, KindName channelKind, IEnumerable<IPort> endpoints)
        {
            return _builder.CreateChannel(parent, name, channelKind, endpoints);
        }

        /// <inheritdoc />
        public IChannel CreateChannel<TKind>(IProcess parent, string name, IEnumerable<IPort> endpoints) where TKind : ChannelKind
        {
            return _builder.CreateChannel<TKind>(parent, name, endpoints);
        }

        /// <inheritdoc />
        public IProcess CreateOrphanedProcess(string name, KindName kind)
        {
            return _builder.CreateOrphanedProcess(name, kind);
        }

        /// <inheritdoc />
        public IProcess CreateOrphanedProcess<TKind>(string name) where TKind : ProcessKind
        {
            return _builder.CreateOrphanedProcess<TKind>(name);
        }

        /// <inheritdoc />
        public IPort CreatePort(IProcess process, string portName, KindName portKind, ValriTor portDataType)
        {
            return _builder.CreatePort(process, portName, portKind, portDataType);
        }

        /// <inheritdoc />
        public IPort CreatePort<TKind>(IProcess process, string portName, ValriTor portDataType) where TKind : PortKind
        {
            return _builder.CreatePort<TKind>(process, portName, portDataType);
        }

        /// <inheritdoc />
        public IProcess CreateRootProcess(ITree catalogItem, string name, KindName kind)
        {
            // Calls the wrapped builder through its ICatalogBuilderHelper interface, so this
            // requires the wrapped builder to implement that interface.
            return (_builder as ICatalogBuilderHelper).CreateRootProcess(catalogItem, name, kind);
        }

        /// <inheritdoc />
        public IProcess CreateRootProcess<TKind>(ITree catalogItem, string name) where TKind : ProcessKind
        {
            return (_builder as ICatalogBuilderHelper).CreateRootProcess<TKind>(catalogItem, name);
        }

        /// <inheritdoc />
        public IProcess CreateSubprocess(IProcess owningProcess, string name, KindName kind)
        {
            return _builder.CreateSubprocess(owningProcess, name, kind);
        }

        /// <inheritdoc />
        public IProcess CreateSubprocess<TKind>(IProcess owningProcess, string name) where TKind : ProcessKind
        {
            return _builder.CreateSubprocess<TKind>(owningProcess, name);
        }

        /// <inheritdoc />
        public T GetHighLevelHelper<T>()
            where T : IHighLevelCatalogBuilderHelper
        {
            // The helper returned by the wrapped builder must be a SystemModel.HighLevelHelper, or
            // the cast throws InvalidCastException; casting through object lets the generic T be
            // converted both ways.
            var helper = (SystemModel.HighLevelHelper)(object)_builder.GetHighLevelHelper<T>();
            // Init receives this wrapper instead of the inner builder, along with the host's kind
            // registry, so the helper's later building calls pass through the forwarding and
            // unsupported members here.
            helper.Init(this, this._kindRegistry.Value);
            return (T)(object)helper;
        }

        /// <inheritdoc />
        public KindInfo GetKind(XName kindName)
        {
            // Looks the kind up by name in the host's kind registry, unlike the generic overload
            // below, which asks the wrapped builder.
            return _kindRegistry.Value.GetKind(kindName);
        }

        /// <inheritdoc />
        public KindInfo GetKind<TKind>() where TKind : Kind
        {
            return _builder.GetKind<TKind>();
        }

        /// <inheritdoc />
        public DynamicPropertySymbol GetSymbol(XName symbolName)
        {
            // The TryGetSymbol result is discarded, so an unknown name returns whatever the
            // registry leaves in the out parameter instead of failing.
            _symbolRegistry.Value.TryGetSymbol(symbolName, out var symbol);
            return symbol;
        }

        /// <inheritdoc />
        public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            _builder.SetValue(content, symbol, value);
        }

        /// <inheritdoc />
        public ISystemModelContent InstantiateCatalogItem(XName catalogItemName, string name)
        {
            return _builder.InstantiateCatalogItem(catalogItemName, name);
        }

        #region Not supported
        /// <inheritdoc />
        public IProcessFactory CreateProcessFactory(IProcess process)
        {
            // Process factory operations are not offered by this wrapper, and callers get
            // NotSupportedException.
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public IChannel CreateRootChannel(ITree catalogItem, string name, KindName kind)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public IChannel CreateRootChannel<TKind>(ITree catalogItem, string name) where TKind : ChannelKind
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void InstallProcessFactoryFilter(IProcessFactory processFactory, IProcessFactoryFilter filter)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void RegisterCustomInstantiateCommand(IInstantiateCommand command)
        {
            // Unlike its neighbours in this region, this member forwards to the wrapped builder.
            _builder.RegisterCustomInstantiateCommand(command);
        }

        /// <inheritdoc />
        public void SetProcessFactoryCardinality(IProcessFactory factory, Cardinality cardinality)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void AddAdoptableKindToFactory(IProcessFactory processFactory, KindInfo kind)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void AddCatalogItemToFactory(IProcessFactory processFactory, string name)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void AddCompatibleCatalogItemToFactory(IProcessFactory processFactory, XName name)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public void AddFullyQualifiedCatalogItemToFactory(IProcessFactory processFactory, XName name)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <inheritdoc />
        public ICatalogTree CatalogTree { get; private set; }
    }
}
