using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Base class for discovery back-end providers.
    /// </summary>
    /// <typeparam name="TResource">Resource type.</typeparam>
    public abstract class DiscoveryBackEndBase<TResource> : Disposable, IDiscoveryBackEnd
        where TResource : IDiscoveryResource
    {
        /// <summary>
        /// Guarded by Lock. Membership uses the resources' own equality, while matching during
        /// processing uses IsSameResource.
        /// </summary>
        private readonly ISet<TResource> _resources = new HashSet<TResource>();

        /// <summary>
        /// Gets the lock object that should be held when making changes to the cache or other resource processing state.
        /// </summary>
        protected object Lock { get; } = new object();
        private Task _discoveryTask;
        private bool _requeuedRefreshPending;

        /// <summary>
        /// Constructor that should be called by derived classes.
        /// </summary>
        protected DiscoveryBackEndBase()
        {
        }

        // This is the interface type that should be used in remoting scenarios
        /// <inheritDoc />
        public abstract Type ResourceAccessorInterfaceType { get; }

        /// <inheritDoc />
        public abstract string BackEndIdentifier { get; }

        /// <inheritDoc />
        public System.Collections.Generic.IEnumerable<IDiscoveryResource> Resources
        {
            get
            {
                // Returns a snapshot copy, so callers can enumerate it while discovery changes the
                // cache.
                lock (Lock) // Synchronization because we are accessing the resource cache
                {
                    return System.Linq.Enumerable.ToList(_resources.Cast<IDiscoveryResource>());
                }
            }
        }

        /// <summary>
        /// Gets the visible resources from the cache, requires Lock to be held.
        /// </summary>
        protected ICollection<TResource> VisibleCachedResources => _resources;

        /// <inheritDoc />
        public abstract string PersistentSystemId { get; }

        /// <summary>
        /// The asynchronous resource change handler (defaults to synchronous execution, can be set by a deferral manager).
        /// </summary>
        public AsyncCallbackHandler<DiscoveryResourcesUpdatedEventArgs> AsyncResourcesUpdated { get; set; } = new AsyncCallbackHandler<DiscoveryResourcesUpdatedEventArgs>();

        /// <inheritDoc />
        public abstract Task RefreshResourceAsync(IDiscoveryResource resource);

        /// <inheritDoc />
        public virtual PlatformSupportType PlatformType => PlatformSupportTypeUtilities.Current;

        /// <inheritDoc />
        public Task RefreshAsync()
        {
            lock (Lock)
            {
                // After disposal a refresh completes at once and does no discovery.
                if (IsDisposed)
                {
                    return AsyncHelpers.CompletedTask;
                }

                // Only start a discovery operation if we haven't requeued one.  If we have requeued one, our normal wait code takes care of starting our discovery task at the appropriate time.
                if (!_requeuedRefreshPending)
                {
                    // Called under Lock. The new task's own wait reads _discoveryTask before this
                    // assignment replaces it, so it chains onto the previous run.
                    _discoveryTask = DoDiscoveryAsync();
                }

                return _discoveryTask;
            }
        }

        /// <inheritDoc />
        public abstract IDiscoveryResource PrepareTemporaryResourceForChange(
            ResourceChangeMode changeMode,
            IDiscoveryResource existingResource,
            ResourceDependencyMode dependencyMode);

        /// <inheritDoc />
        public virtual Task PrepareForExportAsync()
        {
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritDoc />
        public abstract Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync();

        /// <inheritDoc />
        public abstract Task ExportResourceConfigurationAsync(XmlWriter xmlWriter, CancellationToken cancellationToken);

        private async Task DoDiscoveryAsync()
        {
            // Search for the raw resources first
            IEnumerable<TResource> resources = null;
            try
            {
                // Synchronize with any previously in-flight discovery operations.
                await WaitForPreviousDiscoveryAsync().ConfigureAwait(continueOnCapturedContext: false);

                resources = await SearchForResourcesAsync().ConfigureAwait(continueOnCapturedContext: false);

                // A null search result means nothing changed and the cache is left as it is, while
                // an empty result removes every cached resource.
                if (resources is null)
                {
                    return;
                }

                // ProcessResourcesCore reads _resources, so it is passed as a selector and runs
                // inside UpdateResourcesAsync's lock.
                await UpdateResourcesAsync(() => ProcessResourcesCore(resources)).ConfigureAwait(false);
            }
            catch (ObjectDisposedException)
            {
                // We swallow this exception because it just indicates that discovery is shutting down.
            }
        }

        // Waits for any previously in-flight discovery operations, and updates discovery state appropriately
        private async Task WaitForPreviousDiscoveryAsync()
        {
            Task discoveryTask;
            lock (Lock)
            {
                // A null task means no discovery has run yet or the back end has been disposed, so
                // there is nothing to wait for.
                if (_discoveryTask == null)
                {
                    // We are the first call to discovery, do our stuff right away
                    return;
                }
                // Save off the discovery task, and mark our requeued state (note that if this is multiple recursive calls to RefreshAsync,
                // we'll end up waiting on the same _discoveryTask for each function on the stack, and only the innermost outstanding task
                // will update _discoveryTask to null)
                discoveryTask = _discoveryTask;
                // Set under Lock so that RefreshAsync calls made during the wait reuse the task
                // instead of starting another discovery.
                _requeuedRefreshPending = true;
            }

            try
            {
                // A fault in the previous discovery was already reported to its own caller, so it
                // does not end this discovery, and the finally block still clears the flag.
                await discoveryTask.ConfigureAwait(false);
            }
            catch (Exception)
            {
                // The previous discovery's failure does not prevent a new discovery.
            }
            finally
            {
                lock (Lock)
                {
                    _requeuedRefreshPending = false;
                }
            }
        }

        /// <summary>
        /// Given an unordered list of discovery back-end resources, sort them by
        /// dependency. This ensures that a requested operation to a resource (such as
        /// deploying) is performed after the resources that resource depends on.
        /// </summary>
        /// <param name="resources">The resources to sort.</param>
        /// <returns>The sorted resources.</returns>
        public virtual IEnumerable<IDiscoveryResource> OrderByDependencies(IEnumerable<IDiscoveryResource> resources)
        {
            return resources;
        }

        /// <summary>
        /// Get the dependencies of a resource.
        /// </summary>
        /// <param name="resource">The resource for which to get dependencies.</param>
        /// <returns>The dependent resources.</returns>
        protected virtual IEnumerable<TResource> GetDependenciesOfResource(TResource resource)
        {
            return Enumerable.Empty<TResource>();
        }

        /// <inheritdoc />
        IEnumerable<IDiscoveryResource> IDiscoveryBackEnd.GetResourceDependencies(IDiscoveryResource resource)
        {
            // Resources of another back end's type have no dependencies here.
            if (!(resource is TResource typedResource))
            {
                // The specified resource is for a different back-end, so nothing to do
                return Enumerable.Empty<IDiscoveryResource>();
            }

            return GetDependenciesOfResource(typedResource).Cast<IDiscoveryResource>();
        }

        /// <inheritDoc />
        public virtual T ResolveResourceToData<T>(IDiscoveryResource resource)
            where T : class
        {
            return null;
        }

        /// <summary>
        /// Inspects all resources in a resource list.
        /// </summary>
        /// <param name="resources">The resource list to process.</param>
        /// <returns>An updates object containing the added, modified, removed and requiring refresh resources.</returns>
        private ResourceUpdates ProcessResourcesCore(IEnumerable<TResource> resources)
       {
            var addedResources = new List<TResource>();
            var modifiedResources = new List<TResource>();
            // Starts by assuming every cached resource is gone; each one seen again is taken out,
            // and the remainder is reported as removed.
            var removedResources = new HashSet<TResource>(_resources);

            foreach (var resource in resources.Where(IsResourceRelevant))
            {
                // See if we have a resource with this ID already
                var existingResource = _resources.FirstOrDefault(r => IsSameResource(r, resource));

                if (existingResource != null)
                {
                    // Update the existing resource if there's new data
                    if (UpdateResourceIfModified(existingResource, resource))
                    {
                        modifiedResources.Add(existingResource);
                    }

                    // Remove this from the set of resources, so we don't prune it later
                    removedResources.Remove(existingResource);
                }
                else
                {
                    // We didn't have this resource yet, add it for real.
                    addedResources.Add(resource);
                }
            }

            // The fourth list is empty because a full discovery pass decides refresh needs from
            // the modified and dependent resources instead.
            return new ResourceUpdates(addedResources, modifiedResources, removedResources.ToList(), new TResource[] { });
        }

        /// <summary>
        /// Returns whether the specified resource is relevant to consider in processing. This check allows for filtering
        /// resources that would typically appear in discovered lists, but that are not supported by this opera system.
        /// Must be lock free.
        /// </summary>
        /// <param name="resource">The resource.</param>
        /// <returns>Whether the specified resource is relevant to consider in processing.</returns>
        protected virtual bool IsResourceRelevant(TResource resource)
        {
            return true;
        }

        /// <summary>
        /// Update the list of discovered resources based on the passed lists of added, modified, and removed resource lists.
        /// </summary>
        /// <param name="addedResources">The added resources, or null.</param>
        /// <param name="modifiedResources">The modified resources, or null.</param>
        /// <param name="removedResources">The removed resources, or null.</param>
        /// <param name="resourcesRequiringRefresh">Resources which should be marked as requiring refresh, or null if this update doesn't affect any existing resources (such as a static or disconnected back-end).</param>
        protected Task UpdateResourcesAsync(
            IReadOnlyList<TResource> addedResources,
            IReadOnlyList<TResource> modifiedResources,
            IReadOnlyList<TResource> removedResources,
            IReadOnlyList<TResource> resourcesRequiringRefresh)
        {
            return UpdateResourcesAsync(() =>
                new ResourceUpdates(
                    addedResources ?? Array.Empty<TResource>(),
                    modifiedResources ?? Array.Empty<TResource>(),
                    removedResources ?? Array.Empty<TResource>(),
                    resourcesRequiringRefresh));
        }

        /// <summary>
        /// Update the list of discovered resources based on the passed lists of added, modified, and removed resource lists.
        /// </summary>
        /// <param name="resourceUpdateSelector">A method which creates an object with the resource changes.</param>
        protected Task UpdateResourcesAsync(Func<ResourceUpdates> resourceUpdateSelector)
        {
            ResourceUpdates resourceUpdates;
            IReadOnlyList<TResource> resourcesRequiringRefresh;
            // The selector, the cache edits and PostProcessResources all run under Lock, so
            // overrides must not block on work that also takes Lock.
            lock (Lock) // Synchronization because we are updating the resource cache
            {
                // First figure out which resources need to be updated.
                resourceUpdates = resourceUpdateSelector();

                // Add the new resources.
                foreach (var newResource in resourceUpdates.AddedResources)
                {
                    _resources.Add(newResource);
                }

                // Remove the dead resources.
                foreach (var removedResource in resourceUpdates.RemovedResources)
                {
                    _resources.Remove(removedResource);
                }

                PostProcessResources(
                    resourceUpdates.AddedResources,
                    resourceUpdates.ModifiedResources,
                    resourceUpdates.RemovedResources);

                // Modified resources that were also removed in the same update are dropped from
                // the refresh list.
                var updatedResources = resourceUpdates.ModifiedResources.Where(IsResourceStillInCache);
                var dependentResources = resourceUpdates.AddedResources.SelectMany(GetDependenciesOfResource);
                // Newly added resources are excluded because listeners already receive them as
                // added; a dependency shared by several added resources is reported once.
                // Listeners receive this computed list, together with the caller's list, as
                // "requiring refresh".
                resourcesRequiringRefresh = updatedResources.Concat(dependentResources)
                    .Concat(resourceUpdates.ResourcesRequiringRefresh ?? Enumerable.Empty<TResource>())
                    .Except(resourceUpdates.AddedResources).ToList();
            }

            // The handlers are invoked outside the lock so that they can call back into this back
            // end without deadlocking.
            return OnResourcesUpdatedAsync(
                resourceUpdates.AddedResources,
                resourceUpdates.ModifiedResources,
                resourceUpdates.RemovedResources,
                resourcesRequiringRefresh);
        }

        private bool IsResourceStillInCache(TResource resource)
        {
            return VisibleCachedResources.Any(r => IsSameResource(r, resource));
        }

        /// <summary>
        /// Called when a list of resource is added.
        /// </summary>
        /// <param name="addedResources">The list of added resources.</param>
        /// <param name="modifiedResources">The list of modified resources.</param>
        /// <param name="removedResources">The list of removed resources.</param>
        protected virtual void PostProcessResources(
            IReadOnlyList<TResource> addedResources,
            IReadOnlyList<TResource> modifiedResources,
            IReadOnlyList<TResource> removedResources)
        {
        }

        /// <summary>
        /// Called when a resource is added.
        /// </summary>
        /// <param name="addedResources">The list of added resources.</param>
        /// <param name="modifiedResources">The list of modified resources.</param>
        /// <param name="removedResources">The list of removed resources.</param>
        /// <param name="resourcesRequiringRefresh">The list of resources that require refresh.</param>
        protected virtual async Task OnResourcesUpdatedAsync(
            IEnumerable<TResource> addedResources,
            IEnumerable<TResource> modifiedResources,
            IEnumerable<TResource> removedResources,
            IEnumerable<TResource> resourcesRequiringRefresh)
        {
            var args = new DiscoveryResourcesUpdatedEventArgs(
                    addedResources.Cast<IDiscoveryResource>(),
                    modifiedResources.Cast<IDiscoveryResource>(),
                    removedResources.Cast<IDiscoveryResource>(),
                    resourcesRequiringRefresh.Cast<IDiscoveryResource>());

            await AsyncResourcesUpdated.InvokeAsync(this, args).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates at task that waits for the any currently running discovery tasks to complete.
        /// </summary>
        /// <returns>A task that completes when the outstanding work completes.</returns>
        protected Task WaitForOutstandingWorkAsync()
        {
            // Reads the task without Lock, so it may miss a run that starts at the same moment;
            // null means nothing is pending.
            return _discoveryTask ?? Task.CompletedTask;
        }

        /// <summary>
        /// Dispose-related cleanup.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            lock (Lock) // Synchronization because we are updating the resource cache
            {
                // Release any in-flight discovery tasks
                _discoveryTask = null;

                // Clear the resource list
                _resources.Clear();
            }
        }

        /// <summary>
        /// Determines if two discovery resources represent the same resource.
        /// </summary>
        /// <param name="first">The first resource to check.</param>
        /// <param name="second">The second resource to check.</param>
        /// <returns>True if the resources are the same, false otherwise.</returns>
        public bool AreResourcesSame(IDiscoveryResource first, IDiscoveryResource second)
        {
            // Resources of different back-end types are never the same.
            if (first is TResource firstTypedResource && second is TResource secondTypedResource)
            {
                return IsSameResource(firstTypedResource, secondTypedResource);
            }

            return false;
        }

        /// <summary>
        /// Searches the physical and system resources.
        /// </summary>
        /// <returns>Discovered resources.</returns>
        protected abstract Task<IEnumerable<TResource>> SearchForResourcesAsync();

        /// <summary>
        /// Determines if two resources are the same.
        /// </summary>
        /// <param name="existingResource">An existing resource.</param>
        /// <param name="newResource">A new resource.</param>
        /// <returns>Whether the resources are the same.</returns>
        protected abstract bool IsSameResource(TResource existingResource, TResource newResource);

        /// <summary>
        /// Updates the resource if necessary.
        /// </summary>
        /// <param name="existingResource">The existing resource to be updated.</param>
        /// <param name="newResource">The new resource.</param>
        /// <returns>True if the resource was updated.</returns>
        protected abstract bool UpdateResourceIfModified(TResource existingResource, TResource newResource);

        /// <summary>
        /// Provides modified, removed and added resource information during refresh.
        /// </summary>
        protected class ResourceUpdates
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="ResourceUpdates" /> class.
            /// </summary>
            /// <param name="addedResources">The added resources.</param>
            /// <param name="modifiedResources">The modified resources.</param>
            /// <param name="removedResources">The removed resources.</param>
            /// <param name="resourcesRequiringRefresh">The resources requiring a refresh.</param>
            public ResourceUpdates(
                IReadOnlyList<TResource> addedResources,
                IReadOnlyList<TResource> modifiedResources,
                IReadOnlyList<TResource> removedResources,
                IReadOnlyList<TResource> resourcesRequiringRefresh)
            {
                AddedResources = addedResources;
                ModifiedResources = modifiedResources;
                RemovedResources = removedResources;
                ResourcesRequiringRefresh = resourcesRequiringRefresh;
            }

            /// <summary>
            /// Gets the added resources.
            /// </summary>
            public IReadOnlyList<TResource> AddedResources { get; }

            /// <summary>
            /// Gets the modified resources.
            /// </summary>
            public IReadOnlyList<TResource> ModifiedResources { get; }

            /// <summary>
            /// Gets the removed resources.
            /// </summary>
            public IReadOnlyList<TResource> RemovedResources { get; }

            /// <summary>
            /// Gets the resources that require refresh.
            /// </summary>
            public IReadOnlyList<TResource> ResourcesRequiringRefresh { get; }
        }
    }
}
