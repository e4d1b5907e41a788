using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Restricted.Composition;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// CompositionSet represnets a core set of ComposablePartCatalogs that can
    /// be shared. Every host must belong to a CompositionSet. The set guarantees
    /// that all the composed services for all the hosts have the same reference.
    /// </summary>
    public class CompositionSet : IDisposable
    {
        #region Private Members
        private CompositionContainer _rootContainer;
        private ComposablePartCatalog _rootCatalog;
        private ComposablePartCatalog _leafCatalog;
        private HashSet<Assembly> _rootAssemblies = new HashSet<Assembly>();
        private HashSet<Assembly> _leafAssemblies = new HashSet<Assembly>();
        /// <summary>
        /// These are the leaf containers of live hosts; the set may dispose itself only when this
        /// list is empty and no lock is held.
        /// </summary>
        private List<CompositionContainer> _activeLeftContainers = new List<CompositionContainer>();
        private List<CompositionHost> _hosts = new List<CompositionHost>();
        /// <summary>
        /// Each CompositionSetLock raises this count, so a set can stay alive with no hosts.
        /// </summary>
        private int _lockCount = 0;
        private bool _disposed = false;
        /// <summary>
        /// This is a process-wide registry used by FindCompositionSet. A set stays here until it is
        /// disposed, so an unused set with no host or lock never leaves it.
        /// </summary>
        private static List<CompositionSet> _compositionSets = new List<CompositionSet>();
        /// <summary>
        /// The catalogs of the assemblies found in the component locations, and the same by file path, so that a
        /// file the watcher reports removed takes its parts out again.
        /// </summary>
        private AggregateCatalog _locationsCatalog;
        private Dictionary<string, ComposablePartCatalog> _catalogsByFile = new Dictionary<string, ComposablePartCatalog>(StringComparer.OrdinalIgnoreCase);
        private CompositionCatalogWatcher _watcher;
        private int _pauseCount;
        private bool _changesPending;
        #endregion Private Members

        /// <summary>
        /// Gets whether the core composition was loaded from a composition cache; the dynamic composition cache is
        /// read and written only then. Catalogs are built from the assemblies themselves here, so it stays false.
        /// </summary>
        public static bool IsCoreCached { get; internal set; }

        /// <summary>
        /// Gets the filter that decides which catalogs and parts the set's hosts compose.
        /// </summary>
        internal ICompositionFilter Filter { get; private set; } = CompositionFilter.Empty;

        /// <summary>
        /// Gets the locations that the set composes components from.
        /// </summary>
        internal IReadOnlyList<ComponentLocation> ComponentLocations { get; private set; } = new ComponentLocation[0];

        /// <summary>
        /// Gets the cache of the exports that dynamic compositions made from files.
        /// </summary>
        internal DynamicCompositionCacheManager DynamicCompositionCache { get; } = DynamicCompositionCacheManager.LoadOrCreate();

        /// <summary>
        /// Sets a part to Disposed() after all the parts that belong to a particular
        /// export interface have Disposed() called on them.  i.e. A part may want to
        /// make sure that another part is not Disposed() before it is because it needs
        /// to complete a save or restore operation after it Disposes
        /// </summary>
        public const string DisposeLeafPartAfterEverythingElse = "DisposeLeafPartAfterEverythingElse";
        
        /// <summary>
        /// Identifies that a ComposablePart should be added to the root catalog, instead of
        /// what it normally gets added to.
        /// </summary>
        public const string ForRootCatalog = "ForRootCatalog";

        /// <summary>
        /// Initializes a new instance of the CompositionSet class
        /// </summary>
        /// <param name="rootCatalog">The root catalog</param>
        /// <param name="leafCatalog">The leaf catalog</param>
        ///<param name="componentPath">The component path</param>
        internal CompositionSet(ComposablePartCatalog rootCatalog, ComposablePartCatalog leafCatalog, string componentPath)
            : this(rootCatalog, leafCatalog)
        {
            ComponentPath = componentPath;
        }

        /// <summary>
        /// Initializes a new instance of the CompositionSet class
        /// </summary>
        /// <param name="assemblies"> A sequence of assemblies</param>
        /// <param name="componentPath">The component path</param>
        internal CompositionSet(IEnumerable<Assembly> assemblies, string componentPath) 
            : this(assemblies)
        {
            ComponentPath = componentPath;
        }

        /// <summary>
        /// Initializes a new instance of the CompositionSet class
        /// </summary>
        /// <param name="rootCatalog">The root catalog</param>
        /// <param name="leafCatalog">The leaf catalog</param>
        internal CompositionSet(ComposablePartCatalog rootCatalog, ComposablePartCatalog leafCatalog)
        {
            _compositionSets.Add(this);
            _rootCatalog = rootCatalog;
            _leafCatalog = leafCatalog;

            if (_rootCatalog != null)
            {
                // The root container is made thread-safe and shared as a parent by every leaf
                // container of the set, so root parts are singletons across hosts.
                _rootContainer = new CompositionContainer(_rootCatalog, true);
            }
        }

        /// <summary>
        /// Initializes a new instance of the of the CompositionSet class
        /// </summary>
        /// <param name="assemblies">A sequence of assemblies</param>
        private CompositionSet(IEnumerable<Assembly> assemblies)
        {
            _compositionSets.Add(this);
            var rootCatalog = new AggregateCatalog();
            var leafCatalog = new AggregateCatalog();
            _rootCatalog = rootCatalog;
            _leafCatalog = leafCatalog;

            // A failure reading one assembly's attributes is logged and that assembly skipped, so
            // one bad assembly does not stop the set from being built.
            foreach (var asm in assemblies)
            {
                try
                {
                    var attr = Attribute.GetCustomAttribute(asm, typeof(ParticipatesInCompositionAttribute)) as ParticipatesInCompositionAttribute;
                    if (attr != null)
                    {
                        // The RootCatalog flag decides the destination: true sends it to the
                        // shared root, and false or the parameterless constructor keeps it per
                        // host.
                        if (attr.RootCatalog)
                        {
                            _rootAssemblies.Add(asm);
                            var aggCatalog = CreateAssemblyCatalog(asm);
                            rootCatalog.Catalogs.Add(aggCatalog);
                        }
                        else
                        {
                            _leafAssemblies.Add(asm);
                            var aggCatalog = CreateAssemblyCatalog(asm);
                            leafCatalog.Catalogs.Add(aggCatalog);
                        }
                    }
                }
                catch (Exception e)
                {
                    System.Diagnostics.Debug.WriteLine("TypeLoad Exception: " + e.Message);
                }
            }

            // With no root assemblies no root container is made, and leaf containers then get no
            // parent export provider.
            if (_rootAssemblies.Count > 0)
            {
                _rootContainer = new CompositionContainer(_rootCatalog, true);
            }
        }

        /// <summary>
        /// Creates a composition set over the application folder for the filter (the conversion tool's dedicated
        /// dispatcher keeps one alive while its hosts are made).
        /// </summary>
        public static CompositionSet InitializeCompositionSet(ICompositionFilter filter)
        {
            return new CompositionSet(filter, new[] { new ComponentLocation(AppDomain.CurrentDomain.BaseDirectory) });
        }

        /// <summary>
        /// Initializes a new instance of the CompositionSet class over the assemblies found in the component
        /// locations, and this assembly, which holds the composition framework's own parts.
        /// </summary>
        /// <param name="filter">The composition filter, or null</param>
        /// <param name="locations">The component locations</param>
        internal CompositionSet(ICompositionFilter filter, IEnumerable<ComponentLocation> locations)
        {
            _compositionSets.Add(this);
            Filter = filter ?? CompositionFilter.Empty;
            ComponentLocations = locations.ToList();
            _locationsCatalog = new AggregateCatalog();
            AddAssembly(typeof(CompositionSet).Assembly);
            foreach (var location in ComponentLocations)
            {
                NIManifestCache.Instance.AddToManifestCache(location);
                if (location.TryGetPathsForExtension(".dll", out IReadOnlyList<string> paths))
                {
                    foreach (var path in paths)
                    {
                        AddAssemblyFile(path);
                    }
                }
            }

            _rootCatalog = new FilteredCatalog(_locationsCatalog, part => IsRootPart(part) && IsComposed(part));
            _leafCatalog = new FilteredCatalog(_locationsCatalog, part => !IsRootPart(part));
            _rootContainer = new HostedCompositionContainer(Filter, _rootCatalog);

            if (ComponentLocations.Any(location => location.WatchChanges))
            {
                _watcher = new CompositionCatalogWatcher(ComponentLocations);
                _watcher.CatalogChanged += (sender, e) => RecomposeChanges();
            }
        }

        /// <summary>
        /// Parts that carry RootContainer or ForRootCatalog metadata live in the root container.
        /// </summary>
        private static bool IsRootPart(ComposablePartDefinition part)
        {
            return part.Metadata.ContainsKey(ExportMetadataKeys.RootContainer) || part.Metadata.ContainsKey(ForRootCatalog);
        }

        /// <summary>
        /// Decides whether a part is composed: the filter must include the part (by its export identifier, empty where it has
        /// none) and its licences,
        /// the feature toggles it requires must be on and those that exclude it off, and its readiness allowed.
        /// </summary>
        internal bool IsComposed(ComposablePartDefinition part)
        {
            var metadata = part.Metadata;
            object value;
            FilterResult filtered;
            try
            {
                filtered = Filter.FilterExport(part, metadata.TryGetValue("ExportIdentifier", out value) ? value as string : string.Empty);
            }
            catch (InvalidOperationException)
            {
                // The filter read export metadata that MEF refuses (a value of a type metadata can't hold): no host can
                // compose the part.
                return false;
            }
            if (filtered == FilterResult.Exclude)
            {
                return false;
            }
            if (metadata.TryGetValue("LicenseIdentifier", out value) && Filter.FilterLicensedExport(part, AsStrings(value)) == FilterResult.Exclude)
            {
                return false;
            }
            if (metadata.TryGetValue(FeatureToggleSupport.RequiredFeatureToggleKey, out value) && !AsStrings(value).All(FeatureToggleSupport.IsFeatureEnabled))
            {
                return false;
            }
            if (metadata.TryGetValue(FeatureToggleSupport.ExcludedIfFeatureToggleKey, out value) && AsStrings(value).Any(FeatureToggleSupport.IsFeatureEnabled))
            {
                return false;
            }
            return !(metadata.TryGetValue(CodeReadinessSupport.CodeReadinessKey, out value) && value is CodeReadiness readiness
                && !CodeReadinessSupport.AllowReadiness(readiness));
        }

        private static IEnumerable<string> AsStrings(object value)
        {
            // A part may give its licences or toggles as strings, as an object array of strings, or as one string.
            return value as IEnumerable<string> ?? (value as IEnumerable<object>)?.Cast<string>() ?? new[] { (string)value };
        }

        /// <summary>
        /// Adds the assembly of a file. A file that is no assembly is skipped.
        /// </summary>
        private void AddAssemblyFile(string path)
        {
            var asm = LoadAssembly(path);
            var catalog = asm == null ? null : AddAssembly(asm);
            if (catalog != null)
            {
                _catalogsByFile[path] = catalog;
            }
        }

        /// <summary>
        /// Adds an assembly's parts once, unless the filter excludes the licence the assembly carries.
        /// </summary>
        private ComposablePartCatalog AddAssembly(Assembly asm)
        {
            if (_leafAssemblies.Contains(asm))
            {
                return null;
            }
            ComposablePartCatalog catalog = CreateAssemblyCatalog(asm);
            List<ComposablePartDefinition> parts = DiscoverParts(catalog);
            var license = parts.Select(part => part.Metadata.TryGetValue("AssemblyLicense", out object value) ? value as string : null)
                .FirstOrDefault(value => value != null);
            if (license != null && Filter.FilterCatalog(license) == FilterResult.Exclude)
            {
                return null;
            }

            NIManifest manifest = asm.IsDynamic ? null : NIManifestCache.Instance.GetManifestForAssembly(asm.GetAssemblyLocation());
            foreach (var part in parts)
            {
                FeatureToggleSupport.UpdateFromPart(part, Filter);
                if (manifest != null)
                {
                    foreach (var export in part.ExportDefinitions)
                    {
                        export.SetPropertyValue(CompositionHost.NIManifestProperty, manifest);
                    }
                }
            }
            _leafAssemblies.Add(asm);
            _locationsCatalog.Catalogs.Add(catalog);
            return catalog;
        }

        /// <summary>
        /// Gets a catalog's parts with their exports and imports, which a part reads from its type's members only when
        /// first asked for: a member that needs an assembly that is not there fails here, while its assembly is added.
        /// </summary>
        private static List<ComposablePartDefinition> DiscoverParts(ComposablePartCatalog catalog)
        {
            var parts = catalog.Parts.ToList();
            foreach (var part in parts)
            {
                part.ExportDefinitions.ToList();
                part.ImportDefinitions.ToList();
            }
            return parts;
        }

        /// <summary>
        /// The catalog of an assembly's parts, for the deployment's assemblies and those added later: a type that cannot be loaded, or
        /// whose members need an assembly (or a type of one) that is not there, does not stop the set from being built:
        /// the other parts are composed.
        /// </summary>
        internal static ComposablePartCatalog CreateAssemblyCatalog(Assembly asm)
        {
            ComposablePartCatalog catalog = new AssemblyCatalog(asm);
            try
            {
                DiscoverParts(catalog);
                return catalog;
            }
            catch (Exception e) when (e is ReflectionTypeLoadException || e is TypeLoadException || e is IOException)
            {
                return new TypeCatalog(((e as ReflectionTypeLoadException)?.Types ?? GetLoadableTypes(asm)).Where(type => type != null && IsPart(type)));
            }
        }

        private static IEnumerable<Type> GetLoadableTypes(Assembly asm)
        {
            try
            {
                return asm.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types;
            }
        }

        private static bool IsPart(Type type)
        {
            try
            {
                return DiscoverParts(new TypeCatalog(type)).Any();
            }
            catch (Exception e) when (e is TypeLoadException || e is IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Composes the files that the watcher reports added and removed, unless recomposition is paused. A
        /// change that cannot be composed is left out, and every host of the set raises RecompositionFailed.
        /// </summary>
        private void RecomposeChanges()
        {
            lock (_catalogsByFile)
            {
                if (_pauseCount > 0)
                {
                    _changesPending = true;
                    return;
                }
                _changesPending = false;
                ComponentLocations = ComponentLocations.Select(location => location.Refresh()).ToList();
                foreach (var location in ComponentLocations)
                {
                    NIManifestCache.Instance.AddToManifestCache(location);
                }
                foreach (var path in _watcher.ExtractPathsToDelete())
                {
                    if (_catalogsByFile.TryGetValue(path, out var catalog))
                    {
                        _catalogsByFile.Remove(path);
                        TryChange(() => _locationsCatalog.Catalogs.Remove(catalog));
                    }
                }
                foreach (var path in _watcher.ExtractPathsToAdd().Where(path => path.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) && !_catalogsByFile.ContainsKey(path)))
                {
                    TryChange(() => AddAssemblyFile(path));
                }
            }
        }

        private void TryChange(Action change)
        {
            try
            {
                change();
            }
            catch (Exception e) when (e is ChangeRejectedException || e is CompositionException || e is IOException)
            {
                var messages = e is CompositionException composition ? composition.Errors.Select(error => error.Description) : new[] { e.Message };
                foreach (var host in _hosts.ToList())
                {
                    host.OnRecompositionFailed(messages);
                }
            }
        }

        /// <summary>
        /// Defers the composition of component changes until the returned object is disposed.
        /// </summary>
        internal IDisposable PauseRecomposition()
        {
            lock (_catalogsByFile)
            {
                _pauseCount++;
            }
            return new DisposeAction(() =>
            {
                bool recompose;
                lock (_catalogsByFile)
                {
                    recompose = --_pauseCount == 0 && _changesPending;
                }
                if (recompose)
                {
                    RecomposeChanges();
                }
            });
        }

        internal void Lock()
        {
            _lockCount++;
        }

        internal void Unlock()
        {
            _lockCount--;
            // Every unlock checks for disposal, so releasing the last lock while no host is active
            // disposes the set.
            DisposeIfReady();
        }

        /// <summary>
        /// the leaf assemblies for the internal domain-finding algorithm
        /// </summary>
        internal HashSet<Assembly> LeafAssemblies
        {
            get
            {
                return _leafAssemblies;
            }
        }

        /// <summary>
        /// The path of this composition set
        /// </summary>
        internal string ComponentPath
        {
            get;
            private set;
        }

        /// <summary>
        /// The method that implements the factory. Given a catalog instance
        /// return a host that ensures that it will have the same instance
        /// of components that have already been composed as a part of this
        /// composition set
        /// </summary>
        /// <returns>A new host belonging to this composition set</returns>
        internal CompositionHost CreateHost()
        {
            // A leaf containier is what the host gets then it will have a
            // reference to root containter to which all the leaf container
            // gets attached
            var combinedLeafCatalog = new AggregateCatalog(_leafCatalog);

            // Filter the catalog into two subcatalogs - one which will be disposed when the application exists, the other of which will be disposed at the last possible moment
            Func<ComposablePartDefinition, bool> disposeAtTheEnd = part => part.Metadata.ContainsKey(DisposeLeafPartAfterEverythingElse);
            ComposablePartCatalog leafCatalogForNormalExports = new FilteredCatalog(combinedLeafCatalog, part => !(disposeAtTheEnd(part)) && IsComposed(part));
            ComposablePartCatalog leafCatalogForLateExports = new FilteredCatalog(combinedLeafCatalog, part => disposeAtTheEnd(part) && IsComposed(part));

            // Compose the exports in the catalog not to be disposed immediately with the root catalog
            ExportProvider[] parents = null;
            if (_rootContainer != null)
            {
                parents = new ExportProvider[] { _rootContainer };
            }

            // The late container sits between the root and the normal leaf container. Its parts
            // can import root services and are visible to normal leaf parts.
            var containter = new HostedCompositionContainer(Filter, leafCatalogForLateExports, parents);

            // Compose the local normal export catalog above the normal exports that are decorated with the late-create export metadata
            parents = new ExportProvider[] { containter };
            // The chain is root, then late, then normal. A lookup falls through to the parents
            // when the normal leaf catalog has no match.
            var leafContainter = new HostedCompositionContainer(Filter, leafCatalogForNormalExports, parents);
            _activeLeftContainers.Add(leafContainter);
            
            // CompositionHost exports itself as ICompositionHost, so the host object comes from
            // the leaf container that it then owns. The cast assumes no other ICompositionHost
            // export shadows it.
            var host = (CompositionHost)leafContainter.GetExportedValue<ICompositionHost>();
            host.Initialize(this, leafContainter, containter, combinedLeafCatalog);
            _hosts.Add(host);
            (host.GetSharedExportedValueOrDefault<ICompositionHostManager>() as CompositionHostManager)?.AddCompositionHost(host);
            if (_locationsCatalog != null)
            {
                DynamicCompositionCache.LoadDynamicParts(host, Filter);
                DynamicCompositionCache.SaveMetadata();
            }

            return host;
        }

        internal void RemoveFromSet(CompositionContainer container)
        {
            if (_activeLeftContainers.Contains(container))
            {
                _activeLeftContainers.Remove(container);
            }
            _hosts.RemoveAll(host => host.IsDisposed);

            DisposeIfReady();
        }

        internal void DisposeIfReady()
        {
            // For example, two hosts and one lock give count 2 and lock 1; the set is disposed
            // only after both hosts and the lock are released.
            if (_activeLeftContainers.Count == 0 && _lockCount == 0)
            {
                Dispose();
            }
        }

        internal static CompositionSet FindCompositionSet(ComposablePartCatalog rootCatalog, ComposablePartCatalog leafCatalog)
        {
            foreach (var wp in _compositionSets)
            {
                // Catalogs are compared by reference, and a null root matches only another null
                // root.
                if (wp._rootCatalog == rootCatalog &&
                    wp._leafCatalog == leafCatalog)
                {
                    return wp;
                }
            }

            return null;
        }

        internal static CompositionSet FindCompositionSet(string componentPath)
        {
            foreach (var cs in _compositionSets)
            {
                // The first match in registration order wins if several sets share a path,
                // including the empty default path.
                if (cs.ComponentPath == componentPath)
                {
                    return cs;
                }
            }
            
            return null;
        }
        
        #region IDisposable
        /// <summary>
        /// Implementation of <see cref="IDisposable"/>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool freeManagedObjectsAlso)
        {
            if (!_disposed)
            {
                if (freeManagedObjectsAlso)
                {
                    // Leaving the registry first stops FindCompositionSet from handing out a set
                    // whose root container is being torn down.
                    if (_compositionSets.Contains(this))
                    {
                        _compositionSets.Remove(this);
                    }

                    _watcher?.Dispose();
                    var temp = _rootContainer;
                    if (temp != null)
                    {
                        temp.Dispose();
                        _rootContainer = null;
                    }
                }

                _disposed = true;
            }
        }
        #endregion IDisposable

        /// <summary>
        /// Initizlizes a Composition set by finding all the assemblies in the deployment
        /// that are decorated with the ParticipatesInCompositionAttribute
        /// </summary>
        /// <returns>A CompositionSetLock</returns>
        public static IDisposable InitCompositionSet()
        {
            return InitCompositionSet(String.Empty);
        }

        /// <summary>
        /// Initizlizes a Composition set by finding all the assemblies in the deployment
        /// that are decorated with the ParticipatesInCompositionAttribute
        /// </summary>
        ///<param name="componentPath">The component path</param>
        /// <returns>A CompositionSetLock</returns>
        public static IDisposable InitCompositionSet(string componentPath)
        {
            CompositionSetLock setLock = null;
            var assemblies = new List<Assembly>();
            foreach (Assembly asm in DeployedAssemblies())
            {
                var attr = Attribute.GetCustomAttribute(asm, typeof(ParticipatesInCompositionAttribute)) as ParticipatesInCompositionAttribute;
                if (attr != null)
                {
                    assemblies.Add(asm);
                }
            }

            // Each call always creates a new set, even for a path already registered.
            var compositionSet = new CompositionSet(assemblies, componentPath);
            // The returned lock keeps the set alive until it is disposed.
            setLock = new CompositionSetLock(compositionSet);
            return setLock;
        }

        /// <summary>
        /// The assemblies deployed beside the application: those of the libraries in its base directory.
        /// </summary>
        internal static IEnumerable<Assembly> DeployedAssemblies()
        {
            return Directory.EnumerateFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll").Select(LoadAssembly).Where(asm => asm != null);
        }

        /// <summary>
        /// Loads the assembly of a file; a library that is no assembly (a native one) gives null.
        /// </summary>
        private static Assembly LoadAssembly(string path)
        {
            try
            {
                return Assembly.LoadFrom(path);
            }
            catch (BadImageFormatException)
            {
                return null;
            }
        }
    }
}
