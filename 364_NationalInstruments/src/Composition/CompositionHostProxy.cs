using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using System.Runtime.CompilerServices;
using NationalInstruments.Core;

namespace NationalInstruments.Composition
{
    /// <summary>
    /// Class which delegates all composition host members to an underlying host.
    /// </summary>
    public class CompositionHostProxy : ICompositionHost
    {
        private readonly ICompositionHost _underlyingHost;
        private ICompositionHost _aggregateOuter;

        /// <summary>
        /// Event invoked when recomposition fails because something already in the composition has been destroyed.
        /// </summary>
        public event EventHandler RecompositionFailed
        {
            add { _underlyingHost.RecompositionFailed += value; }
            remove { _underlyingHost.RecompositionFailed -= value; }
        }

        /// <summary>
        /// Gets the underlying host instance to which all calls should delegate.
        /// </summary>
        protected internal ICompositionHost UnderlyingHost => _underlyingHost;

        /// <summary>
        /// Initializes a new instance of the CompositionHostProxy class.
        /// </summary>
        /// <param name="underlyingHost">Composition host to delegate all calls to.</param>
        public CompositionHostProxy(ICompositionHost underlyingHost)
        {
            _underlyingHost = underlyingHost;
            // Starts the chain with this proxy as the outermost host, so the wrapped host reports
            // the proxy rather than itself.
            AggregateOuter = this;
        }

        /// <summary>
        /// Gets or sets the parent host in an arbitrarily deep chain of hosts.
        /// </summary>
        internal ICompositionHost AggregateOuter
        {
            get { return _aggregateOuter; }
            set {
                // Setting an outer host pushes it down the whole chain of proxies to the innermost
                // CompositionHost, so every level reports the same outermost host.
                _aggregateOuter = value;

                if (_underlyingHost != null)
                {
                    UpdateUnderlyingAggregateOuter();
                }
            }
        }

        private void UpdateUnderlyingAggregateOuter()
        {
            CompositionHost host = _underlyingHost as CompositionHost;

            if (host != null)
            {
                host.AggregateOuter = AggregateOuter;
            }
            else
            {
                CompositionHostProxy proxy = _underlyingHost as CompositionHostProxy;
                if (proxy != null)
                {
                    proxy.AggregateOuter = AggregateOuter;
                }
                else
                {
                    // Any other host type cannot take an outer host; this is reported instead of
                    // thrown, and the proxy keeps working.
                    Log.ReportError(3669197757U, "Invalid underlying host");
                }
            }
        }

        /// <summary>
        /// Create an instance of a non-exported object for the application.
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be created.</typeparam>
        /// <returns>The instance of the object.</returns>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual T CreateInstance<T>() where T : class, new()
        {
            return _underlyingHost.CreateInstance<T>();
        }

        /// <summary>
        /// Gets an instance of an exported item registered as shared, for this application.
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be retrieved.</typeparam>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual T GetSharedExportedValue<T>()
        {
            return _underlyingHost.GetSharedExportedValue<T>();
        }

        /// <summary>
        /// Gets an instance of an exported item registered as non-shared (a new instance will be created every time one is requested from this method).
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be retrieved.</typeparam>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual T GetNonSharedExportedValue<T>()
        {
            return _underlyingHost.GetNonSharedExportedValue<T>();
        }

        /// <summary>
        /// Attempt to get an instance of an exported item registered as shared.
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be retrieved.</typeparam>
        /// <returns><c>null</c> or the default value for <typeparamref name="T"/> if there is no export of the given type.</returns>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual T GetSharedExportedValueOrDefault<T>()
        {
            return _underlyingHost.GetSharedExportedValueOrDefault<T>();
        }

        /// <summary>
        /// Gets an instance of an exported item.
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be retrieved.</typeparam>
        /// <returns><c>null</c> or the default value for <typeparamref name="T"/> if there is no export of the given type.</returns>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual T GetNonSharedExportedValueOrDefault<T>()
        {
            return _underlyingHost.GetNonSharedExportedValueOrDefault<T>();
        }

        /// <summary>
        /// Gets a collection of instances of exported items registered as shared.
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be retrieved.</typeparam>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual IEnumerable<T> GetSharedExportedValues<T>()
        {
            return _underlyingHost.GetSharedExportedValues<T>();
        }

        /// <summary>
        /// Gets an instance of an exported item with the given contract name.
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be retrieved.</typeparam>
        /// <param name="contractName">The contract name for the exported item.</param>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual T GetExportedValue<T>(string contractName)
        {
            return _underlyingHost.GetExportedValue<T>(contractName);
        }

        /// <summary>
        /// Attempt to get an export based on the type and optional metadata.
        /// </summary>
        /// <typeparam name="T">Specifies the contract data type.</typeparam>
        /// <typeparam name="TMetadata">Specifies the type of the metadata passed in.</typeparam>
        /// <returns>A lazily-initialized export of type T; or null if no matches were found.</returns>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual IEnumerable<Lazy<T, TMetadata>> GetExports<T, TMetadata>()
        {
            return _underlyingHost.GetExports<T, TMetadata>();
        }

        /// <summary>
        /// Gets a collection of instances of exported items registered as non-shared.
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be retrieved</typeparam>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual IEnumerable<T> GetNonSharedExportedValues<T>()
        {
            return _underlyingHost.GetNonSharedExportedValues<T>();
        }

        /// <summary>
        /// Gets a collection of exports for a given type, metadata view type and contract name.
        /// </summary>
        /// <param name="type">Type of the narrowest export to return from the call.</param>
        /// <param name="metadataViewType">Type of metadata required to be available in each export.</param>
        /// <param name="contractName">The contract name that the exports should implement; or null or the empty string to infer the contract name from the type.</param>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual IEnumerable<Lazy<object, object>> GetExports(Type type, Type metadataViewType, string contractName)
        {
            return _underlyingHost.GetExports(type, metadataViewType, contractName);
        }

        /// <summary>
        /// Gets a collection of exports.
        /// </summary>
        /// <typeparam name="T">Type of supported export.</typeparam>
        /// <typeparam name="TMetadataView">The type of the metadata view.</typeparam>
        /// <param name="contractName">The contract name that the exports should implement; or null or the empty string to infer the contract name from the type.</param>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual IEnumerable<Lazy<T, TMetadataView>> GetExports<T, TMetadataView>(string contractName)
        {
            return _underlyingHost.GetExports<T, TMetadataView>(contractName);
        }

        /// <summary>
        /// Gets a collection of exports that match a given import.
        /// </summary>
        /// <param name="definition">The import definition to use to generate the collection.</param>
        public IEnumerable<Export> GetExports(ImportDefinition definition)
        {
            return _underlyingHost.GetExports(definition);
        }

        /// <summary>
        /// Adds the specified assembly to the current composition container.
        /// </summary>
        /// <remarks>
        /// This operation will internally create a new AssemblyCatalog and re-compose the container's parts.
        /// </remarks>
        /// <param name="assembly">An assembly that contains NI composition parts.</param>
        public virtual void AddToComposition(Assembly assembly)
        {
            _underlyingHost.AddToComposition(assembly);
        }

        /// <summary>
        /// Adds the specified catalog to the current composition container.
        /// </summary>
        /// <param name="composablePartCatalog">A single catalog part, allowing multiple composable parts to be provided as one catalog.</param>
        public virtual void AddToComposition(ComposablePartCatalog composablePartCatalog)
        {
            _underlyingHost.AddToComposition(composablePartCatalog);
        }

        /// <summary>
        /// Gets the manifests for a given directory.
        /// </summary>
        /// <param name="path">The directory to find the manifests in.</param>
        /// <param name="recursive">A flag dictating whether or not to recursively search for manifests.</param>
        /// <returns>List of manifests that were found.</returns>
        public virtual IEnumerable<NIManifest> GetManifestsForDirectory(string path, bool recursive)
        {
            return _underlyingHost.GetManifestsForDirectory(path, recursive);
        }

        /// <summary>
        /// Gets the exported functions as typed delegates.
        /// </summary>
        /// <typeparam name="T">The type of the delegate.</typeparam>
        /// <typeparam name="TMetadata">The metadata for the exported functions.</typeparam>
        /// <remarks>
        /// The export contract name and metadata type must be supplied because of restrictive constraints on the built in export function
        /// methods provided by .NET's MEF. This is a necessary step for typed exported functions.
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual IEnumerable<ExportedFunction<T, TMetadata>> GetExportedFunctions<T, TMetadata>(string contractName)
            where T : class
            where TMetadata : class
        {
            return _underlyingHost.GetExportedFunctions<T, TMetadata>(contractName);
        }

        /// <summary>
        /// Invokes a recomposition of the components.
        /// </summary>
        /// <param name="batch">A group of parts to compose at once.</param>
        /// <remarks>
        /// This allows immediate adding of a part to the container which will cause composition to execute on the adding of the part.
        /// All Exporting/Importing classes <b>are required</b> to be accessed on the UI thread or on an indirectly through an invoke, this includes
        /// method calls, accessing properties, or adding an adapter to an adapter collection that the application has a composed reference to.
        /// </remarks>
        public virtual void Compose(CompositionBatch batch)
        {
            _underlyingHost.Compose(batch);
        }

        /// <summary>
        /// Immediately adds the part to the container and invokes composition on the part.
        /// </summary>
        /// <param name="attributedPart">Attributed part to compose.</param>
        /// <returns>The composable part that was created.</returns>
        public virtual ComposablePart SatisfyImportsOnce(object attributedPart)
        {
            return _underlyingHost.SatisfyImportsOnce(attributedPart);
        }

        /// <summary>
        /// Adds attributed parts to the container and performs the composition process.
        /// </summary>
        /// <param name="attributedParts">Array of attributed parts to add.</param>
        public virtual void ComposeParts(params object[] attributedParts)
        {
            _underlyingHost.ComposeParts(attributedParts);
        }

        /// <summary>
        /// Create a new composition host using the composition catalog from an instance of the class.
        /// </summary>
        /// <returns>New composition host instance</returns>
        public virtual ICompositionHost CreateClone()
        {
            return _underlyingHost.CreateClone();
        }

        /// <summary>
        /// Gets whether the current thread has permission to access the system.
        /// </summary>
        /// <returns><c>true</c>, if the current thread has access to the composition host, <c>false</c> if the host should only be accessed through invoke.</returns>
        public virtual bool CheckAccess()
        {
            return _underlyingHost.CheckAccess();
        }

        /// <summary>
        /// Gets whether or not the host has been disposed.
        /// </summary>
        public virtual bool IsDisposed => _underlyingHost.IsDisposed;

        /// <summary>
        /// Gets the dispatcher to use for invoking onto the main thread
        /// </summary>
        public virtual PlatformDispatcher Dispatcher => _underlyingHost.Dispatcher;

        /// <summary>
        /// Gets the list of composition directories that are applicable to this host. In general, will only have anything in it for the root composition host.
        /// </summary>
        public virtual IEnumerable<ComponentLocation> ComponentDirectories => _underlyingHost.ComponentDirectories;

        /// <summary>
        /// Method which is invoked on disposal of the composition host.
        /// </summary>
        public void Dispose()
        {
            // Only the wrapped host is released; the proxy holds no other resources.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Add a disposable object to the list to be disposed.
        /// </summary>
        /// <param name="action">Action to call on dispose</param>
        public void AddPredisposeAction(Action action)
        {
            _underlyingHost.AddPredisposeAction(action);
        }

        /// <summary>
        /// Dispose all disposable objects.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // When disposing is false no managed objects are touched, because the wrapped host may
            // already have been finalized.
            if (disposing)
            {
                _underlyingHost.Dispose();
            }
        }

        /// <summary>
        /// Gets a collection of instances of exported items.
        /// </summary>
        /// <typeparam name="T">The interface representing the object to be retrieved</typeparam>
        /// <remarks>
        /// Removing this method will cause a runtime error when calling from shadow code since this is a virtual method, so please revert this methods
        /// removal until the shadow code generation has been updated to properly handle methods making calls to virtual methods with type parameters on an instance of the class.
        /// </remarks>
        public virtual IEnumerable<Lazy<T>> GetExports<T>()
        {
            return _underlyingHost.GetExports<T>();
        }

        private bool IsHostValid()
        {
            // Queued dispatcher work is skipped once the host is disposed, so late callbacks do
            // not run against a shut-down composition.
            return !IsDisposed;
        }

        /// <summary>
        /// Asynchronously invoke the given method at a priority of Normal
        /// </summary>
        /// <param name="action">The action to be invoked</param>
        /// <param name="description">Description used for debugging</param>
        public void BeginInvoke(Action action, [CallerMemberName] string description = "")
        {
            Dispatcher.BeginInvoke(IsHostValid, action, description);
        }

        /// <summary>
        /// Asynchronously invoke the given method at the given priority
        /// </summary>
        /// <param name="priority">The priority at which the action should be performed</param>
        /// <param name="action">The action to be invoked</param>
        /// <param name="description">Description used for debugging</param>
        public void BeginInvoke(AsyncTaskPriority priority, Action action, [CallerMemberName] string description = "")
        {
            Dispatcher.BeginInvoke(priority, IsHostValid, action, description);
        }

        /// <summary>
        /// Begin invoke an action against a dependency object if not on the UI thread, otherwise perform action synchronously.
        /// </summary>
        /// <param name="action">Action to be invoked</param>
        /// <param name="description">Description used for debugging</param>
        public void BeginInvokeIfNecessary(Action action, [CallerMemberName] string description = "")
        {
            Dispatcher.BeginInvokeIfNecessary(IsHostValid, action, description);
        }

        /// <summary>
        /// Begin invoke an action against a dependency object if not on the UI thread, otherwise perform action synchronously.
        /// </summary>
        /// <param name="priority">The priority at which the action should be performed</param>
        /// <param name="action">Action to be invoked</param>
        /// <param name="description">Description used for debugging</param>
        public void BeginInvokeIfNecessary(AsyncTaskPriority priority, Action action, [CallerMemberName] string description = "")
        {
            Dispatcher.BeginInvokeIfNecessary(priority, IsHostValid, action, description);
        }

        /// <summary>
        /// Synchronously invoke an action against a dependency object if not on the UI thread, otherwise perform action synchronously.
        /// </summary>
        /// <param name="action">Action to be invoked</param>
        /// <param name="description">Description used for debugging</param>
        public void InvokeIfNecessary(Action action, [CallerMemberName] string description = "")
        {
            Dispatcher.InvokeIfNecessary(IsHostValid, action, description);
        }

        /// <summary>
        /// Synchronously invoke the given method on the dispatcher thread
        /// </summary>
        /// <param name="action">The action to be invoked</param>
        /// <param name="description">Description used for debugging</param>
        public void Invoke(Action action, [CallerMemberName] string description = "")
        {
            // Unlike the other invoke methods, this passes no validity check, so the action runs
            // even after the host is disposed.
            Dispatcher.Invoke(action, description);
        }

        /// <summary>
        /// Pause recomposition until the returned IDisposable is disposed. Useful when making batch changes to NIComponents,
        /// as those will not be seen by the current recomposition process if they're added to a CompositionBatch afterwards.
        /// </summary>
        /// <returns>A disposable that, when disposed, will unpause recomposition.</returns>
        public IDisposable PauseRecomposition()
        {
            return _underlyingHost.PauseRecomposition();
        }

        /// <summary>
        /// Debug identifier for the composition host
        /// </summary>
        public int DebugId => _underlyingHost.DebugId;

        /// <summary>
        /// Gets the composition container of the underlying host.
        /// </summary>
        public virtual CompositionContainer CompositionContainer => _underlyingHost.CompositionContainer;

        /// <summary>
        /// Gets an exported value of the given type from the underlying host.
        /// </summary>
        public virtual T GetExportedValue<T>()
        {
            return _underlyingHost.GetExportedValue<T>();
        }

        /// <summary>
        /// Gets an exported value of the given type from the underlying host, or the default when there is none.
        /// </summary>
        public virtual T GetExportedValueOrDefault<T>()
        {
            return _underlyingHost.GetExportedValueOrDefault<T>();
        }

        /// <summary>
        /// Gets the component directory of the underlying host.
        /// </summary>
        public virtual string ComponentDirectory => _underlyingHost.ComponentDirectory;

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        public override bool Equals(object obj)
        {
            // Equality rests only on the hash code, so a proxy equals its wrapped host or any
            // object whose hash code matches DebugId; a null argument returns false.
            return GetHashCode() == obj?.GetHashCode();
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // Uses the wrapped host's DebugId, so proxies over the same host hash alike and match
            // in hash-based collections.
            return DebugId;
        }
    }
}
