using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Composition
{
    // classes that want to export each other without importing should import
    // this class.  Imports of ComposableCatalog cause an exception when you
    // attempt to start the application and requires the that the user execute
    // the code at startup (CreateCatalog) instead of the usually place during
    // module intialization (when getting gac-qualified assemblies).

    /// <summary>
    /// Provides a useful way to selectively compose subsets of available parts
    /// </summary>
    [Export(typeof(ICompositionHost))]
    [Export(typeof(IDynamicCompositionHost))]
    public sealed class CompositionHost : DispatcherObject, ICompositionHost, IDynamicCompositionHost
    {
        /// <summary>
        /// Attached to the export definitions of parts that carry an ExportIdentifier: the metadata of their part,
        /// which the composition filter reads.
        /// </summary>
        public static readonly PropertySymbol PartMetadataProperty = new PropertySymbol("NationalInstruments.Composition.CompositionHost.PartMetadata",
            typeof(IDictionary<string, object>), typeof(CompositionHost), "PartMetadata", new PropertySymbolMetadata(PropertySymbolAttributes.SupportsAttachment));

        /// <summary>
        /// Attached to the export definitions of parts whose assembly's directory holds a manifest: that manifest,
        /// whose fields every export of the part carries in its metadata.
        /// </summary>
        public static readonly PropertySymbol NIManifestProperty = new PropertySymbol("NationalInstruments.Composition.CompositionHost.NIManifest",
            typeof(NIManifest), typeof(CompositionHost), "NIManifest", new PropertySymbolMetadata(PropertySymbolAttributes.SupportsAttachment));

        private static int _lastDebugId;
        private readonly List<Action> _predisposeActions = new List<Action>();
        private ICompositionHost _aggregateOuter;

        /// <summary>
        /// Once set, every member except IsDisposed and Dispose throws ObjectDisposedException.
        /// </summary>
        private bool _disposed = false;
        private HostedCompositionContainer _container;
        /// <summary>
        /// This container holds the leaf parts tagged to be disposed last; it is the parent of
        /// _container and must outlive it.
        /// </summary>
        private CompositionContainer _containerDisposeAtTheEnd;
        /// <summary>
        /// These are assemblies added to this host alone, tracked so the same assembly is never
        /// catalogued twice.
        /// </summary>
        private HashSet<Assembly> _composedAssemblies;
        private CompositionSet _compositionSet;
        /// <summary>
        /// This is the combined leaf catalog that both of this host's containers filter; adding to
        /// it changes what both can resolve.
        /// </summary>
        private AggregateCatalog _catalog;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompositionHost"/> class
        /// </summary>
        public CompositionHost()
        {
            _composedAssemblies = new HashSet<Assembly>();
        }
        
        /// <summary>
        /// Create a duplicate host
        /// </summary>
        /// <returns>A <see cref="CompositionHost"/></returns>
        public CompositionHost CreateDuplicateHost()
        {
            ThrowIfDisposed();
            // The duplicate gets new leaf containers from the same set, so it shares root services
            // but not leaf instances.
            return _compositionSet.CreateHost();
        }

        /// <summary>
        /// This must run before any other member. Until it does, the set, container and catalog are
        /// null, and Dispose would throw.
        /// </summary>
        internal void Initialize(CompositionSet set, HostedCompositionContainer container, CompositionContainer containerDisposeAtTheEnd, AggregateCatalog catalog)
        {
            ThrowIfDisposed();
            _compositionSet = set;
            _container = container;
            _containerDisposeAtTheEnd = containerDisposeAtTheEnd;
            _catalog = catalog;
        }

        /// <summary>
        /// Initializes a new host that uses the given catalog as its leaf catalog
        /// </summary>
        /// <param name="catalog">The catalog</param>
        /// <param name="componentDirectory">The path to search for DLLs</param>
        /// <returns>A <see cref="ICompositionHost"/></returns>
        public static ICompositionHost InitializeWithCatalog(ComposablePartCatalog catalog, string componentDirectory)
        {
            return InitializeWithCatalog(null, catalog, componentDirectory);
        }

        /// <summary>
        /// Initializes a new instance of a CompositionHost instance based on the catalog passed in.
        /// First a check is done to see if a composition set already exists, if not one is created
        /// then a host is created based on the given catalogs
        /// </summary>
        /// <param name="rootCatalog">The root catalog to use</param>
        /// <param name="leafCatalog">The leaf catalog to use</param>
        /// <param name="componentDirectory">The path to search for DLLs</param>
        /// <returns>An ICompositionHost instance</returns>
        public static ICompositionHost InitializeWithCatalog(ComposablePartCatalog rootCatalog, ComposablePartCatalog leafCatalog, string componentDirectory)
        {
            // A set is reused only when both catalog references are the same objects; equal
            // content in different catalog instances makes a new set.
            var set = CompositionSet.FindCompositionSet(rootCatalog, leafCatalog);
            if (set == null)
            {
                // The component directory is stored only on a newly made set; a reused set keeps
                // its original path.
                set = new CompositionSet(rootCatalog, leafCatalog, componentDirectory);
            }

            CompositionHost newHost = set.CreateHost();
            return newHost;
        }

        #region ICompositionHost Implementation
        /// <summary>
        /// Gets the underlying <see cref="CompositionContainer"/> belonging to this host
        /// </summary>
        public CompositionContainer CompositionContainer
        {
            get
            {
                ThrowIfDisposed();
                return _container;
            }
        }

        CompositionContainer ICompositionHost.CompositionContainer
        {
            get { return CompositionContainer; }
        }
        
        /// <summary>
        /// Creates an instance of the type desired from the underlying <see cref="CompositionContainer"/>
        /// instance
        /// </summary>
        /// <typeparam name="T">The type to create</typeparam>
        /// <returns>An instance belonging to this host</returns>
        T ICompositionHost.CreateInstance<T>()
        {
            ThrowIfDisposed();
            return CompositionExtensions.CreateInstance<T>(_container);
        }

        /// <summary>
        /// Gets the instance of the exported value from the underlying <see cref="CompositionContainer"/>
        /// instance
        /// </summary>
        /// <typeparam name="T">The type to import</typeparam>
        /// <returns>An instance belonging to this host</returns>
        T ICompositionHost.GetExportedValue<T>() 
        {
            ThrowIfDisposed();
            return _container.GetExportedValue<T>();
        }

        /// <summary>
        /// Gets the instance of the exported value or default from the underlying <see cref="CompositionContainer"/>
        /// instance
        /// </summary>
        /// <typeparam name="T">The type to import</typeparam>
        /// <returns>An instance belonging to this host</returns>
        T ICompositionHost.GetExportedValueOrDefault<T>()
        {
            ThrowIfDisposed();
            return _container.GetExportedValueOrDefault<T>();
        }

        /// <summary>
        /// This always returns an empty string, regardless of the set's component path.
        /// </summary>
        string ICompositionHost.ComponentDirectory
        {
            get
            {
                ThrowIfDisposed();
                return String.Empty;
            }
        }

        /// <summary>
        /// Adds an assembly to the underlying <see cref="CompositionContainer"/> instance
        /// </summary>
        /// <param name="assembly">The assembly to add</param>
        void ICompositionHost.AddToComposition(Assembly assembly)
        {
            ThrowIfDisposed();
            // Assemblies already in the set's leaf catalog are skipped, because adding them again
            // would duplicate their exports and make single-value imports ambiguous.
            if (!_composedAssemblies.Contains(assembly) &&
                !_compositionSet.LeafAssemblies.Contains(assembly))
            {
                // Assemblies without the ParticipatesInComposition attribute are ignored silently.
                var atts = Attribute.GetCustomAttribute(assembly, typeof(ParticipatesInCompositionAttribute));
                if (atts != null)
                {
                    _composedAssemblies.Add(assembly);
                    // This goes into this host's own combined catalog, so other hosts of the set
                    // do not see the parts.
                    _catalog.Catalogs.Add(new AssemblyCatalog(assembly));
                }
            }
        }

        /// <summary>
        /// Adds the <see cref="ComposablePartCatalog"/> to the underlying catalogs in this host
        /// </summary>
        /// <param name="composablePartCatalog">Catalog to add</param>
        void ICompositionHost.AddToComposition(ComposablePartCatalog composablePartCatalog)
        {
            ThrowIfDisposed();
            // No duplicate check is made here; adding the same catalog twice doubles its exports.
            _catalog.Catalogs.Add(composablePartCatalog);
        }

        /// <summary>
        /// Gets the flag that signals whether or not this host has been disposed
        /// </summary>
        public bool IsDisposed
        {
            get
            {
                return _disposed;
            }
        }

        private void ThrowIfDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(GetType().ToString());
            }
        }

        /// <summary>
        /// Release resources
        /// </summary>
        public void Dispose()
        {
            // The guard makes repeated Dispose calls harmless.
            if (!_disposed)
            {
                foreach (var action in _predisposeActions)
                {
                    action();
                }
                if (_container != null)
                {
                    (GetSharedExportedValueOrDefault<ICompositionHostManager>() as CompositionHostManager)?.RemoveCompositionHost(AggregateOuter);
                }
                _disposed = true;
                // The host is removed from the set first; if it was the last active one and no
                // lock is held, the set disposes the shared root container.
                _compositionSet?.RemoveFromSet(_container);
                // The normal leaf container is disposed before the late one so that parts tagged
                // DisposeLeafPartAfterEverythingElse are torn down last.
                _container.Dispose();
                if (_containerDisposeAtTheEnd != null)
                {
                    _containerDisposeAtTheEnd.Dispose();
                }
            }
        }
        #endregion

        /// <summary>
        /// Initializes a complete set of new host and composition container if one doesn't exist for the given <see cref="ComposablePartCatalog"/>; otherwise, this method just initializes a new host based on the given root and leaf catalogs in the new composition container
        /// </summary>
        /// <param name="catalog">The catalog instance to search upon; otherwise, pass in null and the method will attempt to create a root catalog from the <see cref="ParticipatesInCompositionAttribute"/> instances</param>
        /// <returns>An initialized instance of <see cref="CompositionHost"/></returns>
        public static CompositionHost InitializeNew(ComposablePartCatalog catalog)
        {
            if (catalog == null)
            {
                catalog = CreateCatalog();                
            }

            // A null root means the set has no root container, so every part, shared ones
            // included, lives per host.
            return InitializeNew(null, catalog);
        }

        /// <summary>
        /// Works like <see cref="InitializeNew(ComposablePartCatalog)"/> but respects the parts being banished to the leaf catalog or added to the root catalog
        /// </summary>
        /// <param name="catalog">The catalog instance to search upon; otherwise, pass in null and the method will attempt to create a root catalog from the <see cref="ParticipatesInCompositionAttribute"/> instances</param>
        /// <returns>An initialized instance of <see cref="CompositionHost"/></returns>
        public static CompositionHost InitializeNewRespectingForRootCatalog(ComposablePartCatalog catalog)
        {
            if (catalog == null)
            {
                catalog = CreateCatalog();
            }

            // First step is to create new catalogs.  One catalog will contain all the parts
            // that should go in the root catalog. The other catalog will contain the parts
            // that should go in the leaf catalog.
            ComposablePartCatalog rootCatalog = new FilteredCatalog(catalog, t => t.Metadata.ContainsKey(CompositionSet.ForRootCatalog));
            ComposablePartCatalog leafCatalog = new FilteredCatalog(catalog, t => !t.Metadata.ContainsKey(CompositionSet.ForRootCatalog));
            // The filtered catalogs are new objects on every call, so FindCompositionSet never
            // matches and each call makes a new set.
            return InitializeNew(rootCatalog, leafCatalog);
        }

        /// <summary>
        /// Gets the full <see cref="AggregateCatalog"/> of all components in the current runtime environment based on <see cref="ParticipatesInCompositionAttribute"/> instances.  If the attribute is not applied for a <see cref="System.Reflection.Assembly"/>, the assembly is not searched.
        /// </summary>
        /// <returns>The catalog to use when the <see cref="ParticipatesInCompositionAttribute"/> exist in the current runtime environment</returns>
        public static ComposablePartCatalog CreateCatalog()
        {
            var catalogs = new AggregateCatalog();
            // Every assembly deployed beside the application is loaded.
            foreach (Assembly asm in CompositionSet.DeployedAssemblies())
            {
                // Only assemblies marked ParticipatesInComposition are catalogued. Their
                // RootCatalog flag is ignored here, so all of them land in one catalog.
                var atts = Attribute.GetCustomAttribute(asm, typeof(ParticipatesInCompositionAttribute)) as ParticipatesInCompositionAttribute;
                if (atts != null)
                {
                    catalogs.Catalogs.Add(CompositionSet.CreateAssemblyCatalog(asm));
                }
            }
            
            return catalogs;
        }

        /// <summary>
        /// Initializes a new instance of a CompositionHost instance based on the catalog passed in.
        /// First a check is done to see if a composition set already exists, if not one is created
        /// then a host is created based on the given catalog
        /// </summary>
        /// <param name="rootCatalog">The root catalog to use</param>
        /// <param name="leafCatalog">The leaf catalog to use</param>
        /// <returns>An ICompositionHost instance</returns>
        public static CompositionHost InitializeNew(ComposablePartCatalog rootCatalog, ComposablePartCatalog leafCatalog)
        {
            var set = CompositionSet.FindCompositionSet(rootCatalog, leafCatalog);
            if (set == null)
            {
                set = new CompositionSet(rootCatalog, leafCatalog);
            }

            return set.CreateHost();
        }

        /// <summary>
        /// Initializes a new instance of a CompositionHost instance based on the catalog passed in.
        /// First a check is done to see if a composition set already exists, if not one is created
        /// then a host is created based on the given catalog
        /// </summary>
        /// <remarks>Just calls initialize new</remarks>
        /// <param name="catalog">The catalog instance to search upon</param>
        /// <returns>An initialized instance of <see cref="CompositionHost"/></returns>
        public static ICompositionHost InitializeWithCatalog(ComposablePartCatalog catalog)
        {
            return InitializeNew(catalog);
        }

        /// <summary>
        /// Initializes a new instance of a CompositionHost instance based on the catalog passed in.
        /// First a check is done to see if a composition set already exists, if not one is created
        /// then a host is created based on the given catalogs
        /// </summary>
        /// <remarks>Just calls initialize new</remarks>
        /// <param name="rootCatalog">The root catalog to use</param>
        /// <param name="leafCatalog">The leaf catalog to use</param>
        /// <returns>An ICompositionHost instance</returns>
        public static ICompositionHost InitializeWithCatalog(ComposablePartCatalog rootCatalog, ComposablePartCatalog leafCatalog)
        {
            return InitializeNew(rootCatalog, leafCatalog);
        }

        /// <summary>
        /// These explicit members add the disposed check on top of DispatcherObject's own
        /// CheckAccess and Dispatcher.
        /// </summary>
        bool ICompositionHost.CheckAccess()
        {
            ThrowIfDisposed();
            return CheckAccess();
        }

        PlatformDispatcher ICompositionHost.Dispatcher
        {
            get
            {
                ThrowIfDisposed();
                return Dispatcher;
            }
        }

        #region Desktop composition
        /// <summary>
        /// Initializes a new host over the components found in the given locations: the parts that carry
        /// RootContainer (or ForRootCatalog) metadata live in the set's root container and are shared by every
        /// clone of the host; the others live in the host's own containers. The filter (null for none) decides
        /// which catalogs and parts are composed and changes export metadata.
        /// </summary>
        /// <param name="filter">The composition filter, or null.</param>
        /// <param name="locations">The directories to compose components from.</param>
        /// <returns>The new host.</returns>
        public static ICompositionHost InitializeNewHost(ICompositionFilter filter, IEnumerable<ComponentLocation> locations)
        {
            return new CompositionSet(filter, locations).CreateHost();
        }

        /// <summary>
        /// Gets the container that this host composes in.
        /// </summary>
        internal HostedCompositionContainer HostedCompositionContainer
        {
            get
            {
                ThrowIfDisposed();
                return _container;
            }
        }

        /// <summary>
        /// Initializes a host that belongs to no set from an existing container, whose exports it hands out.
        /// </summary>
        internal void Initialize(CompositionContainer container)
        {
            Initialize(null, new HostedCompositionContainer(null, null, container), null, null);
        }

        /// <summary>
        /// Gets or sets the outermost proxy over this host: the host that this one hands out for itself.
        /// </summary>
        internal ICompositionHost AggregateOuter
        {
            get { return _aggregateOuter ?? this; }
            set
            {
                var manager = GetSharedExportedValueOrDefault<ICompositionHostManager>() as CompositionHostManager;
                manager?.RemoveCompositionHost(AggregateOuter);
                _aggregateOuter = value;
                manager?.AddCompositionHost(AggregateOuter);
            }
        }

        /// <summary>
        /// Raised when a change of the set's components could not be composed; the arguments are
        /// <see cref="RecompositionFailedEventArgs"/>.
        /// </summary>
        public event EventHandler RecompositionFailed;

        internal void OnRecompositionFailed(IEnumerable<string> messages)
        {
            RecompositionFailed?.Invoke(AggregateOuter, new RecompositionFailedEventArgs(messages));
        }

        /// <summary>
        /// Gets the single export of the type, created once per container that holds it.
        /// </summary>
        public T GetSharedExportedValue<T>()
        {
            return (T)GetExports<T>(null, ImportCardinality.ExactlyOne, CreationPolicy.Shared).Single().Value;
        }

        /// <summary>
        /// Gets a new instance of the single export of the type.
        /// </summary>
        public T GetNonSharedExportedValue<T>()
        {
            return (T)GetExports<T>(null, ImportCardinality.ExactlyOne, CreationPolicy.NonShared).Single().Value;
        }

        /// <summary>
        /// Gets the shared export of the type, or the default when there is none.
        /// </summary>
        public T GetSharedExportedValueOrDefault<T>()
        {
            var export = GetExports<T>(null, ImportCardinality.ZeroOrOne, CreationPolicy.Shared).SingleOrDefault();
            return export == null ? default(T) : (T)export.Value;
        }

        /// <summary>
        /// Gets a new instance of the export of the type, or the default when there is none.
        /// </summary>
        public T GetNonSharedExportedValueOrDefault<T>()
        {
            var export = GetExports<T>(null, ImportCardinality.ZeroOrOne, CreationPolicy.NonShared).SingleOrDefault();
            return export == null ? default(T) : (T)export.Value;
        }

        /// <summary>
        /// Gets the shared instances of every export of the type.
        /// </summary>
        public IEnumerable<T> GetSharedExportedValues<T>()
        {
            return GetExports<T>(null, ImportCardinality.ZeroOrMore, CreationPolicy.Shared).Select(export => (T)export.Value).ToList();
        }

        /// <summary>
        /// Gets new instances of every export of the type.
        /// </summary>
        public IEnumerable<T> GetNonSharedExportedValues<T>()
        {
            return GetExports<T>(null, ImportCardinality.ZeroOrMore, CreationPolicy.NonShared).Select(export => (T)export.Value).ToList();
        }

        private IEnumerable<Export> GetExports<T>(string contractName, ImportCardinality cardinality, CreationPolicy creationPolicy)
        {
            ThrowIfDisposed();
            var import = new ContractBasedImportDefinition(contractName ?? AttributedModelServices.GetContractName(typeof(T)),
                AttributedModelServices.GetTypeIdentity(typeof(T)), null, cardinality, false, false, creationPolicy);
            return _container.GetExports(import);
        }

        /// <summary>
        /// Gets the export with the given contract name.
        /// </summary>
        public T GetExportedValue<T>(string contractName)
        {
            ThrowIfDisposed();
            return _container.GetExportedValue<T>(contractName);
        }

        /// <summary>
        /// Gets the lazy exports of the type.
        /// </summary>
        public IEnumerable<Lazy<T>> GetExports<T>()
        {
            ThrowIfDisposed();
            return _container.GetExports<T>();
        }

        /// <summary>
        /// Gets the lazy exports of the type with their metadata.
        /// </summary>
        public IEnumerable<Lazy<T, TMetadata>> GetExports<T, TMetadata>()
        {
            ThrowIfDisposed();
            return _container.GetExports<T, TMetadata>();
        }

        /// <summary>
        /// Gets the lazy exports of the type and contract name with their metadata.
        /// </summary>
        public IEnumerable<Lazy<T, TMetadataView>> GetExports<T, TMetadataView>(string contractName)
        {
            ThrowIfDisposed();
            return _container.GetExports<T, TMetadataView>(contractName);
        }

        /// <summary>
        /// Gets the lazy exports of the type, metadata view and contract name.
        /// </summary>
        public IEnumerable<Lazy<object, object>> GetExports(Type type, Type metadataViewType, string contractName)
        {
            ThrowIfDisposed();
            return _container.GetExports(type, metadataViewType, contractName);
        }

        /// <summary>
        /// Gets the exports that match the import.
        /// </summary>
        public IEnumerable<Export> GetExports(ImportDefinition definition)
        {
            ThrowIfDisposed();
            return _container.GetExports(definition);
        }

        /// <summary>
        /// Gets the functions exported under the contract name as delegates of type <typeparamref name="T"/>.
        /// </summary>
        public IEnumerable<ExportedFunction<T, TMetadata>> GetExportedFunctions<T, TMetadata>(string contractName)
            where T : class
            where TMetadata : class
        {
            ThrowIfDisposed();
            var import = new ContractBasedImportDefinition(contractName, null, null, ImportCardinality.ZeroOrMore, false, false, CreationPolicy.Any);
            return _container.GetExports(import).Select(export => new ExportedFunction<T, TMetadata>(export)).ToList();
        }

        /// <summary>
        /// Reads the manifests in a directory, and in its subdirectories when recursive.
        /// </summary>
        public IEnumerable<NIManifest> GetManifestsForDirectory(string path, bool recursive)
        {
            return LongPathDirectory.EnumerateFiles(path, "*" + NIManifest.Extension, recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .Select(ComponentLocation.ReadManifest).ToList();
        }

        /// <summary>
        /// Adds and removes the parts of the batch and composes at once.
        /// </summary>
        public void Compose(CompositionBatch batch)
        {
            ThrowIfDisposed();
            _container.Compose(batch);
        }

        /// <summary>
        /// Satisfies the imports of an object that the host does not keep.
        /// </summary>
        public ComposablePart SatisfyImportsOnce(object attributedPart)
        {
            ThrowIfDisposed();
            return _container.SatisfyImportsOnce(attributedPart);
        }

        /// <summary>
        /// Adds the objects to the host as parts and composes them.
        /// </summary>
        public void ComposeParts(params object[] attributedParts)
        {
            ThrowIfDisposed();
            _container.ComposeParts(attributedParts);
        }

        /// <summary>
        /// Creates another host of the same set: it shares the root container's parts and has its own others.
        /// </summary>
        public ICompositionHost CreateClone()
        {
            return CreateDuplicateHost();
        }

        /// <summary>
        /// Gets the locations that the host's set composes components from.
        /// </summary>
        public IEnumerable<ComponentLocation> ComponentDirectories => _compositionSet?.ComponentLocations ?? Enumerable.Empty<ComponentLocation>();

        /// <summary>
        /// Adds an action that runs when the host is disposed, before its parts are.
        /// </summary>
        public void AddPredisposeAction(Action action)
        {
            _predisposeActions.Add(action);
        }

        /// <summary>
        /// Defers the recomposition of the set's component changes until the returned object is disposed.
        /// </summary>
        public IDisposable PauseRecomposition()
        {
            return _compositionSet.PauseRecomposition();
        }

        /// <summary>
        /// A number that tells hosts apart in traces.
        /// </summary>
        public int DebugId { get; } = Interlocked.Increment(ref _lastDebugId);

        /// <summary>
        /// Records an export that a dynamic composition made, in the set's dynamic composition cache.
        /// </summary>
        public void AddDynamicCompositionCacheExport(string dynamicCompositionType, string filePath, string providerId, string exportType, IDictionary<string, object> metadata)
        {
            _compositionSet.DynamicCompositionCache.AddExport(dynamicCompositionType, filePath, providerId, exportType, metadata);
        }

        private PlatformDispatcher HostDispatcher => Dispatcher;

        private bool IsHostValid()
        {
            return !IsDisposed;
        }

        /// <summary>
        /// Queues the action on the host's dispatcher; it is skipped once the host is disposed.
        /// </summary>
        public void BeginInvoke(Action action, [CallerMemberName] string description = "")
        {
            HostDispatcher.BeginInvoke(IsHostValid, action, description);
        }

        /// <summary>
        /// Queues the action on the host's dispatcher at the priority; it is skipped once the host is disposed.
        /// </summary>
        public void BeginInvoke(AsyncTaskPriority priority, Action action, [CallerMemberName] string description = "")
        {
            HostDispatcher.BeginInvoke(priority, IsHostValid, action, description);
        }

        /// <summary>
        /// Runs the action now on the dispatcher's thread, or queues it from another thread.
        /// </summary>
        public void BeginInvokeIfNecessary(Action action, [CallerMemberName] string description = "")
        {
            HostDispatcher.BeginInvokeIfNecessary(IsHostValid, action, description);
        }

        /// <summary>
        /// Runs the action now on the dispatcher's thread, or queues it at the priority from another thread.
        /// </summary>
        public void BeginInvokeIfNecessary(AsyncTaskPriority priority, Action action, [CallerMemberName] string description = "")
        {
            HostDispatcher.BeginInvokeIfNecessary(priority, IsHostValid, action, description);
        }

        /// <summary>
        /// Runs the action on the dispatcher's thread and waits for it.
        /// </summary>
        public void InvokeIfNecessary(Action action, [CallerMemberName] string description = "")
        {
            HostDispatcher.InvokeIfNecessary(IsHostValid, action, description);
        }

        /// <summary>
        /// Runs the action on the dispatcher's thread and waits for it, even after the host is disposed.
        /// </summary>
        public void Invoke(Action action, [CallerMemberName] string description = "")
        {
            HostDispatcher.Invoke(action, description);
        }
        #endregion
    }
}
