using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.IO;
using System.Reflection;
using System.Windows;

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
        #endregion Private Members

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
                            var aggCatalog = new AssemblyCatalog(asm);
                            rootCatalog.Catalogs.Add(aggCatalog);
                        }
                        else
                        {
                            _leafAssemblies.Add(asm);
                            var aggCatalog = new AssemblyCatalog(asm);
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
            ComposablePartCatalog leafCatalogForNormalExports = new FilteredCatalog(combinedLeafCatalog, part => !(disposeAtTheEnd(part)));
            ComposablePartCatalog leafCatalogForLateExports = new FilteredCatalog(combinedLeafCatalog, disposeAtTheEnd);

            // Compose the exports in the catalog not to be disposed immediately with the root catalog
            ExportProvider[] parents = null;
            if (_rootContainer != null)
            {
                parents = new ExportProvider[] { _rootContainer };
            }

            // The late container sits between the root and the normal leaf container. Its parts
            // can import root services and are visible to normal leaf parts.
            var containter = new CompositionContainer(leafCatalogForLateExports, true, parents);

            // Compose the local normal export catalog above the normal exports that are decorated with the late-create export metadata
            parents = new ExportProvider[] { containter };
            // The chain is root, then late, then normal. A lookup falls through to the parents
            // when the normal leaf catalog has no match.
            var leafContainter = new CompositionContainer(leafCatalogForNormalExports, true, parents);
            _activeLeftContainers.Add(leafContainter);
            
            // CompositionHost exports itself as ICompositionHost, so the host object comes from
            // the leaf container that it then owns. The cast assumes no other ICompositionHost
            // export shadows it.
            var host = (CompositionHost)leafContainter.GetExportedValue<ICompositionHost>();
            host.Initialize(this, leafContainter, containter, combinedLeafCatalog);

            return host;
        }

        internal void RemoveFromSet(CompositionContainer container)
        {
            if (_activeLeftContainers.Contains(container))
            {
                _activeLeftContainers.Remove(container);
            }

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
            foreach (AssemblyPart part in Deployment.Current.Parts)
            {
                var sri = Application.GetResourceStream(new Uri(part.Source, UriKind.Relative));
                var ra = new AssemblyPart();
                var asm = ra.Load(sri.Stream);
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
    }
}
