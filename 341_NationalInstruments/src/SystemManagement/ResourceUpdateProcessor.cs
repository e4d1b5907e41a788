using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Processes resource updates detected by the discovery catalog and updates the system
    /// catalog accordingly.
    /// </summary>
    internal sealed class ResourceUpdateProcessor
    {
        /// <summary>
        /// Every back end passed to the public methods must first be registered with AddBackEnd;
        /// the lookups into _serviceWrappers index directly and throw KeyNotFoundException for an
        /// unregistered back end.
        /// </summary>
        private readonly IDiscoveryCatalog _discoveryCatalog;
        private readonly ICatalog _catalog;
        private readonly ResourceAssociationMap _associations;

        private readonly IDictionary<IDiscoveryBackEnd, AggregateDiscoveryServiceWrapper> _serviceWrappers;
        private readonly IDictionary<IDiscoveryResource, Task> _activeResourceRefreshTasks;

        public ResourceUpdateProcessor(IDiscoveryCatalog discoveryCatalog, ICatalog catalog, ResourceAssociationMap associations)
        {
            _discoveryCatalog = discoveryCatalog;
            _catalog = catalog;
            _associations = associations;

            _serviceWrappers = new Dictionary<IDiscoveryBackEnd, AggregateDiscoveryServiceWrapper>();
            // A concurrent dictionary because refresh tasks add and remove entries from their
            // continuations, which may run on other threads.
            _activeResourceRefreshTasks = new ConcurrentDictionary<IDiscoveryResource, Task>();
        }

        /// <summary>
        /// Adds a discovery back end for resource update processing.
        /// </summary>
        /// <param name="backEnd">The back end for which to process resource updates.</param>
        /// <param name="serviceWrapper">The wrapper for services defined by discovery
        /// service plugins.</param>
        public void AddBackEnd(IDiscoveryBackEnd backEnd, AggregateDiscoveryServiceWrapper serviceWrapper)
        {
            // Dictionary.Add throws if the back end is already registered, so a back end cannot be
            // added twice without a RemoveBackEnd in between.
            _serviceWrappers.Add(backEnd, serviceWrapper);
        }

        /// <summary>
        /// Removes a discovery back end from resource update processing.
        /// </summary>
        /// <param name="backEnd">The back end to remove.</param>
        public void RemoveBackEnd(IDiscoveryBackEnd backEnd)
        {
            // Removing an unknown back end is a no-op, but any later update or refresh for it will
            // throw on lookup.
            _serviceWrappers.Remove(backEnd);
        }

        /// <summary>
        /// Removes all discovery back ends from resource update processing.
        /// </summary>
        public void ClearBackEnds()
        {
            _serviceWrappers.Clear();
        }

        /// <summary>
        /// Tries to refresh a resource's status.
        /// </summary>
        /// <param name="backEnd">The back end to which the resource belongs.</param>
        /// <param name="resource">The resource to refresh.</param>
        /// <param name="statusTask">The task that can be used to asynchronously await the
        /// refresh operation's completion.</param>
        /// <returns><see langword="true" /> if the refresh was successful;
        /// otherwise, <see langword="false" />.</returns>
        public bool TryRefreshResourceStatus(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, out Task statusTask)
        {
            var context = new DiscoveryServiceContext(_associations);
            // Each call builds a fresh context over the shared association map, so no state
            // carries over between refreshes.
            return _serviceWrappers[backEnd].TryRefreshResourceStatus(resource, context, out statusTask);
        }

        /// <summary>
        /// Processes updates from the specified discovery back end by correlating added
        /// and changed resources into their associated catalog contents.
        /// </summary>
        /// <param name="backEnd">The back end for which to process resource updates.</param>
        /// <param name="addedResources">The resources added to the back end.</param>
        /// <param name="changedResources">The resources changed in the back end.</param>
        /// <param name="removedResources">The resources removed from the back end.</param>
        /// <param name="resourcesRequiringRefresh">The resources for which a manual status
        /// refresh is needed. The status of each returned resource will be (re)obtained
        /// using the relevant discovery service plugin.</param>
        /// <remarks>
        /// A status refresh triggered by this method will occur asynchronously. This method
        /// does not encapsulate any information used to determine when the refresh operation
        /// completes.
        /// </remarks>
        public void ProcessUpdate(IDiscoveryBackEnd backEnd,
            IEnumerable<IDiscoveryResource> addedResources,
            IEnumerable<IDiscoveryResource> changedResources,
            IEnumerable<IDiscoveryResource> removedResources,
            IEnumerable<IDiscoveryResource> resourcesRequiringRefresh)
        {
            // Dependencies are pulled in only when not yet associated, so an update to a child
            // also gives an unassociated parent a chance to get content; the hash set removes
            // duplicates when several resources share a dependency.
            var updatedResources = addedResources.Concat(changedResources)
                .SelectMany(r => IncludeDependencies(backEnd, r, unassociatedOnly: true))
                .ToHashSet();
            var removedResourcesHash = removedResources.ToHashSet();
            var resourcesToRefresh = resourcesRequiringRefresh.ToHashSet();

            // All catalog edits for this update go through one updater, and disposing it at the
            // end of the block closes the batch.
            using (var updater = CreateDiscoveryCatalogUpdater(backEnd))
            {
                // Associations must be settled first: disconnected resources are dropped from
                // updatedResources here, so content creation below never sees them, and
                // refresh-required ones are added to resourcesToRefresh.
                UpdateResourceAssociations(backEnd, updatedResources, resourcesToRefresh, updater);
                UpdateContentForBackEnd(backEnd, updatedResources, removedResourcesHash, updater);
                // The result is materialized with ToList because UpdateContentForBackEnd changes
                // the unassociated list while it is being read.
                foreach (var otherBackEnd in GetOtherBackEndsWithConnectedUnassociatedResources(backEnd).ToList())
                {
                    var unassociatedResources = GetConnectedUnassociatedResources(otherBackEnd).ToList();
                    // These are resources of sibling back ends on the same persistent system that
                    // were connected but had no content; they are retried now because the new
                    // content may supply what they were waiting for.
                    UpdateContentForBackEnd(otherBackEnd, unassociatedResources, Enumerable.Empty<IDiscoveryResource>(), updater);
                }

                // Connecting runs after all content exists, so a connection may point at content
                // created for any back end in this pass.
                ConnectContentForAllBackEnds(backEnd, updatedResources, updater);
                // The refresh starts last and is not awaited; the caller gets no handle to its
                // completion.
                StartStatusRefresh(resourcesToRefresh, backEnd);
            }
        }

        /// <summary>
        /// Same-system siblings only: a back end with a different PersistentSystemId is never
        /// revisited by an update to this one.
        /// </summary>
        private IEnumerable<IDiscoveryBackEnd> GetOtherBackEndsWithConnectedUnassociatedResources(IDiscoveryBackEnd backEnd)
        {
            return _associations.UnassociatedResources
                .Where(x => x.reason == UnassociatedResourceReason.ConnectedNoContent)
                .Select(x => x.backEnd)
                .Where(b => b != backEnd && b.PersistentSystemId == backEnd.PersistentSystemId);
        }

        private IEnumerable<IDiscoveryResource> GetConnectedUnassociatedResources(IDiscoveryBackEnd backEnd)
        {
            return _associations.UnassociatedResources
                .Where(x => x.backEnd == backEnd && x.reason == UnassociatedResourceReason.ConnectedNoContent)
                .Select(x => x.resource);
        }

        private IEnumerable<IDiscoveryResource> IncludeDependencies(
            IDiscoveryBackEnd backEnd, IDiscoveryResource resource, bool unassociatedOnly)
        {
            var dependencies = backEnd.GetResourceDependencies(resource);
            // The resource itself is appended after its dependencies, so the order is dependency
            // first, then dependent.
            return !unassociatedOnly ? dependencies.Append(resource)
                : dependencies.Where(r => !_associations.IsResourceAssociated(r)).Append(resource);
        }

        private void UpdateResourceAssociations(IDiscoveryBackEnd backEnd,
            ISet<IDiscoveryResource> updatedResources, ISet<IDiscoveryResource> resourcesToRefresh,
            DiscoveryCatalogUpdater updater)
        {
            var serviceWrapper = _serviceWrappers[backEnd];

            var newResources = new List<IDiscoveryResource>();

            // The set is copied because the loop removes items from updatedResources.
            foreach (var updatedResource in updatedResources.ToList())
            {
                var status = serviceWrapper.GetResourceConnectionStatus(updatedResource);
                if (status == ResourceConnectionStatus.Disconnected ||
                    status == ResourceConnectionStatus.RefreshRequired)
                {
                    updater.RemoveContentsForResource(updatedResource);
                    // RefreshRequired is also recorded as Disconnected until its refresh
                    // completes.
                    _associations.AddUnassociatedResource(backEnd, updatedResource, UnassociatedResourceReason.Disconnected);

                    if (status == ResourceConnectionStatus.Disconnected)
                    {
                        RemoveDisconnectedResourceDependencies(
                            updatedResource, backEnd, updatedResources, updater, serviceWrapper);
                    }
                    else
                    {
                        resourcesToRefresh.Add(updatedResource);
                    }

                    // Dropping the resource here means neither creation nor connection below
                    // touches it.
                    updatedResources.Remove(updatedResource);
                    continue;
                }

                newResources.Add(updatedResource);
            }

            // Only resources that are still connected are marked, and it happens once after the
            // loop rather than per item.
            _associations.MarkNewResourcesAsUnassociated(backEnd, newResources);
        }

        private void RemoveDisconnectedResourceDependencies(IDiscoveryResource resource,
            IDiscoveryBackEnd backEnd, ISet<IDiscoveryResource> updatedResources,
            DiscoveryCatalogUpdater updater, AggregateDiscoveryServiceWrapper serviceWrapper)
        {
            // Dependencies that are themselves in this update are skipped because the loop in
            // UpdateResourceAssociations already handles them.
            var disconnectedDependencies = backEnd.GetResourceDependencies(resource)
                .Where(r => !updatedResources.Contains(r) &&
                    serviceWrapper.GetResourceConnectionStatus(r) == ResourceConnectionStatus.Disconnected);

            foreach (var dependency in disconnectedDependencies)
            {
                updater.RemoveContentsForResource(dependency);
                _associations.AddUnassociatedResource(backEnd, dependency, UnassociatedResourceReason.Disconnected);
            }
        }

        private void UpdateContentForBackEnd(IDiscoveryBackEnd backEnd,
            IReadOnlyCollection<IDiscoveryResource> updatedResources,
            IEnumerable<IDiscoveryResource> removedResources, DiscoveryCatalogUpdater updater)
        {
            var serviceWrapper = _serviceWrappers[backEnd];
            var creationContext = new DiscoveryCreationContext(backEnd, _discoveryCatalog, _associations, updater);

            // Primary content is created before removals and before secondary content, because the
            // secondary and modify steps only act on resources that already have associated
            // content.
            CreateContent(backEnd, updatedResources, serviceWrapper, creationContext);
            updater.RemoveResources(backEnd, removedResources);
            CreateSecondaryContentAndUpdateResourceMaps(updatedResources, serviceWrapper, creationContext);
            ModifyContent(updatedResources, updater, serviceWrapper);
        }

        private void CreateContent(IDiscoveryBackEnd updatedBackEnd,
            IReadOnlyCollection<IDiscoveryResource> updatedResources,
            AggregateDiscoveryServiceWrapper serviceWrapper,
            DiscoveryCreationContext creationContext)
        {
            // Dependency order means a parent's content exists before a child's creation service
            // runs and looks for it.
            var orderedResources = updatedBackEnd.OrderByDependencies(updatedResources);
            foreach (var resource in orderedResources)
            {
                if (CanCreateContentForResource(resource))
                {
                    serviceWrapper.CreateContentForResource(resource, creationContext);
                }
            }
        }

        private bool CanCreateContentForResource(IDiscoveryResource resource)
        {
            // Already-associated or expired resources are skipped, so calling this twice for one
            // resource does not create its content twice.
            return !_associations.IsResourceAssociated(resource) && !resource.IsExpired();
        }

        private void CreateSecondaryContentAndUpdateResourceMaps(IReadOnlyCollection<IDiscoveryResource> updatedResources,
            AggregateDiscoveryServiceWrapper serviceWrapper, DiscoveryCreationContext creationContext)
        {
            var associatedResources = GetAssociatedResources(updatedResources);

            foreach (var resource in associatedResources)
            {
                // Secondary content is attached only to the first associated content; a resource
                // with no content is skipped.
                var content = _associations.GetAssociatedContents(resource).FirstOrDefault();
                if (content != null)
                {
                    serviceWrapper.CreateSecondaryContentForResource(content, resource, creationContext);
                }
            }
        }

        private IReadOnlyList<IDiscoveryResource> GetAssociatedResources(IEnumerable<IDiscoveryResource> resources)
        {
            return resources.Where(_associations.IsResourceAssociated).ToList();
        }

        private void ModifyContent(IReadOnlyCollection<IDiscoveryResource> updatedResources,
            DiscoveryCatalogUpdater updater, AggregateDiscoveryServiceWrapper serviceWrapper)
        {
            var modificationContext = new DiscoveryModificationContext(updatedResources, _associations, updater);
            var associatedResources = GetAssociatedResources(updatedResources); // May include already-associated resources.

            foreach (var resource in associatedResources)
            {
                foreach (var content in _associations.GetAssociatedContents(resource))
                {
                    // Give each service the opportunity to modify all associated resources, not just updated resources.
                    serviceWrapper.ModifyContentForResource(content, resource, modificationContext);
                }
            }
        }

        private void ConnectContentForAllBackEnds(IDiscoveryBackEnd updatedBackEnd, IReadOnlyCollection<IDiscoveryResource> updatedResources, DiscoveryCatalogUpdater updater)
        {
            // Unlike the first expansion, this includes dependencies that are already associated,
            // so their contents are passed to the connect step even when they were not updated.
            var associatedResources = GetAssociatedResources(
                updatedResources.SelectMany(r => IncludeDependencies(updatedBackEnd, r, unassociatedOnly: false)).Distinct());
            // With nothing associated, no back end on the system is asked to connect.
            if (!associatedResources.Any())
            {
                return;
            }

            var updatedResourcesInOrder = updatedBackEnd.OrderByDependencies(associatedResources).ToList();
            var updatedContents = updatedResourcesInOrder.SelectMany(r => _associations.GetAssociatedContents(r)).ToList();

            // Connect content even for back ends that did not receive resource updates because
            // they may have connected content whose parents are going to change during this update.

            foreach (var (otherBackEnd, wrapper) in _serviceWrappers)
            {
                // Every back end on the same system is asked to connect, but only the updated back
                // end receives the updated resource list; the others get an empty list and the
                // full list of updated contents.
                if (otherBackEnd.PersistentSystemId == updatedBackEnd.PersistentSystemId)
                {
                    var updatedResourcesForBackEnd = ReferenceEquals(otherBackEnd, updatedBackEnd)
                        ? updatedResourcesInOrder : Enumerable.Empty<IDiscoveryResource>();
                    var connectionContext = new DiscoveryConnectionContext(
                        _associations, _discoveryCatalog, updater, otherBackEnd, updatedResourcesForBackEnd, updatedContents);
                    wrapper.ConnectContent(connectionContext);
                }
            }
        }

        private void StartStatusRefresh(IEnumerable<IDiscoveryResource> resourcesRequiringRefresh, IDiscoveryBackEnd backEnd)
        {
            var serviceWrapper = _serviceWrappers[backEnd];
            var context = new DiscoveryServiceContext(_associations);

            foreach (var resource in resourcesRequiringRefresh)
            {
                // Fire-and-forget; failures are handled by IgnoreAwait under the given label, not
                // thrown to ProcessUpdate.
                this.RefreshResourceIfNecessaryAsync(resource, context, serviceWrapper).IgnoreAwait("StartStatusRefresh");
            }
        }

        private async Task RefreshResourceIfNecessaryAsync(
            IDiscoveryResource resource, IDiscoveryServiceContext context, AggregateDiscoveryServiceWrapper serviceWrapper)
        {
            // A resource with a refresh already in flight is skipped, so repeated updates do not
            // start overlapping refreshes; the check and the insert are separate steps, so two
            // near-simultaneous calls can both pass it.
            if (!_activeResourceRefreshTasks.ContainsKey(resource) &&
                serviceWrapper.TryRefreshResourceStatus(resource, context, out Task refreshTask))
            {
                _activeResourceRefreshTasks[resource] = refreshTask;
                try
                {
                    await refreshTask;
                }
                finally
                {
                    // The entry is removed when the refresh task completes, whether or not it
                    // throws.
                    _activeResourceRefreshTasks.Remove(resource);
                }
            }
        }

        public void ApplyResourceChangesToBackEnds(
            IEnumerable<IDiscoveryBackEnd> backEnds, ResourceChangeDescriptor changeDescriptor,
            ResourceDependencyMode dependencyMode, IHardwareMatchmaker? matchmaker = null)
        {
            // One context is shared by all back ends and the whole descriptor tree.
            var context = new ResourceChangeContext(_associations, _catalog, matchmaker);
            foreach (var backEnd in backEnds)
            {
                ApplyResourceChangeRecursively(backEnd, changeDescriptor, dependencyMode, context);
            }
        }

        private void ApplyResourceChangeRecursively(IDiscoveryBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor, ResourceDependencyMode dependencyMode, ResourceChangeContext context)
        {
            // The parent change is applied before its children, and children are still visited
            // when the parent's change returns early.
            ApplyResourceChange(backEnd, changeDescriptor, dependencyMode, context);

            foreach (var childDescriptor in changeDescriptor.Children)
            {
                ApplyResourceChangeRecursively(backEnd, childDescriptor, dependencyMode, context);
            }
        }

        private void ApplyResourceChange(IDiscoveryBackEnd backEnd,
            ResourceChangeDescriptor changeDescriptor, ResourceDependencyMode dependencyMode, ResourceChangeContext context)
        {
            if (changeDescriptor.Mode == ResourceChangeMode.None)
            {
                return;
            }

            var associatedResource = _associations.GetAssociatedResourceForBackEnd(changeDescriptor.Content, backEnd);
            if (associatedResource == null)
            {
                if (changeDescriptor.Mode == ResourceChangeMode.Modify ||
                    changeDescriptor.Mode == ResourceChangeMode.Remove)
                {
                    // Try to find a resource for this back end that is attached to the same hardware.
                    // Normally this would happen during the regular new resource matching process,
                    // so it shouldn't happen frequently in practice.
                    //
                    // Note that this won't succeed if we're creating new content for a previously
                    // created hardware resource that is only temporarily disconnected.
                    // This can happen if the differences between the two front panels are
                    // limited to just CLIP nodes, which aren't associated with discovery resources.
                    // In this case, the user will be prompted, which is what we want.
                    if (changeDescriptor.Resource != null && ContainsMatchingResource(backEnd, changeDescriptor.Resource, out var matchingResource))
                    {
                        associatedResource = matchingResource;
                    }
                    else
                    {
                        // We can't do anything, but we still need to keep processing changes to our children.
                        // (For example we could be modifying a plugin that is a child of an attached module,
                        // and the modify target plugin could be attached even if the module isn't.)
                        return;
                    }
                }
            }
            else if (changeDescriptor.Resource != null && !ReferenceEquals(changeDescriptor.Resource, associatedResource))
            {
                return;
            }

            // Add mode reaches here with a null associated resource; the back end decides what
            // temporary resource to prepare.
            var temporaryResource = backEnd.PrepareTemporaryResourceForChange(
                changeDescriptor.Mode, associatedResource, dependencyMode);

            // Remove only prepares the back end; no service change is applied for it.
            if (temporaryResource != null && changeDescriptor.Mode != ResourceChangeMode.Remove)
            {
                context.SetAssociatedResourceForDifference(changeDescriptor, temporaryResource);
                _serviceWrappers[backEnd].ApplyResourceChange(changeDescriptor, context);
            }
        }

        private bool ContainsMatchingResource(IDiscoveryBackEnd backEnd, IDiscoveryResource resource, out IDiscoveryResource? matchingResource)
        {
            // Returns the first resource the back end deems the same hardware; order of
            // backEnd.Resources decides ties.
            matchingResource = backEnd.Resources.FirstOrDefault(x => backEnd.AreResourcesSame(x, resource));
            return matchingResource != null;
        }

        private DiscoveryCatalogUpdater CreateDiscoveryCatalogUpdater(IDiscoveryBackEnd backEnd)
        {
            return new DiscoveryCatalogUpdater(_discoveryCatalog, _catalog, _associations, x => IsCatalogItemSupportedOnPlatform(x, backEnd.PlatformType));
        }

        private bool IsCatalogItemSupportedOnPlatform(XName catalogItemName, PlatformSupportType platform)
        {
            // A missing key leaves metadata null, which is passed on to
            // PlatformSupportMetadata.GetFrom.
            _catalog.GetMetadata().TryGetValue(catalogItemName, out var metadata);
            var platformMetadata = PlatformSupportMetadata.GetFrom(metadata);
            // An item without platform metadata is treated as supported on every platform;
            // otherwise the back end's platform flag must be set.
            return platformMetadata == null || platformMetadata.SupportedPlatforms.HasFlag(platform);
        }
    }
}
