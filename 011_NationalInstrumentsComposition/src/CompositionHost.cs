using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Windows;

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
    public sealed class CompositionHost : DependencyObject, ICompositionHost
    {
        /// <summary>
        /// Once set, every member except IsDisposed and Dispose throws ObjectDisposedException.
        /// </summary>
        private bool _disposed = false;
        private CompositionContainer _container;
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
        internal void Initialize(CompositionSet set, CompositionContainer container, CompositionContainer containerDisposeAtTheEnd, AggregateCatalog catalog)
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
                _disposed = true;
                // The host is removed from the set first; if it was the last active one and no
                // lock is held, the set disposes the shared root container.
                _compositionSet.RemoveFromSet(_container);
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
            // Every deployment part is loaded from its resource stream. A part whose resource is
            // missing makes sri null and throws, and so does one that is not a loadable assembly.
            foreach (AssemblyPart part in Deployment.Current.Parts)
            {
                var sri = Application.GetResourceStream(new Uri(part.Source, UriKind.Relative));
                var ra = new AssemblyPart();
                var asm = ra.Load(sri.Stream);

                // Only assemblies marked ParticipatesInComposition are catalogued. Their
                // RootCatalog flag is ignored here, so all of them land in one catalog.
                var atts = Attribute.GetCustomAttribute(asm, typeof(ParticipatesInCompositionAttribute)) as ParticipatesInCompositionAttribute;
                if (atts != null)
                {
                    catalogs.Catalogs.Add(new AssemblyCatalog(asm));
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
        /// These explicit members add the disposed check on top of DependencyObject's own
        /// CheckAccess and Dispatcher.
        /// </summary>
        bool ICompositionHost.CheckAccess()
        {
            ThrowIfDisposed();
            return CheckAccess();
        }

        System.Windows.Threading.Dispatcher ICompositionHost.Dispatcher
        {
            get
            {
                ThrowIfDisposed();
                return Dispatcher;
            }
        }
    }
}
