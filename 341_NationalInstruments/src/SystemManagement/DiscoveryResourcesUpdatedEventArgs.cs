using System.Collections.Generic;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Event data on adding, modifying, or removing mutually exclusive top-level resources.
    /// </summary>
    public class DiscoveryResourcesUpdatedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DiscoveryResourcesUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="addedResources">Added top-level resources.</param>
        /// <param name="changedResources">Changed top-level resources.</param>
        /// <param name="removedResources">Removed top-level resources.</param>
        /// <param name="resourcesRequiringRefresh">Changed top-level resources that need their startup properties refreshed.</param>
        public DiscoveryResourcesUpdatedEventArgs(
            IEnumerable<IDiscoveryResource> addedResources,
            IEnumerable<IDiscoveryResource> changedResources,
            IEnumerable<IDiscoveryResource> removedResources,
            IEnumerable<IDiscoveryResource> resourcesRequiringRefresh)
        {
            // The sequences are stored as given, without copying or null checks. Callers should
            // pass materialized collections if multiple enumeration matters.
            AddedResources = addedResources;
            ChangedResources = changedResources;
            RemovedResources = removedResources;
            ResourcesRequiringRefresh = resourcesRequiringRefresh;
        }

        /// <summary>
        /// Gets the added top-level resources.
        /// </summary>
        public IEnumerable<IDiscoveryResource> AddedResources { get; }

        /// <summary>
        /// Gets the changed top-level resources.
        /// </summary>
        public IEnumerable<IDiscoveryResource> ChangedResources { get; }

        /// <summary>
        /// Gets the removed top-level resources.
        /// </summary>
        public IEnumerable<IDiscoveryResource> RemovedResources { get; }
        
        /// <summary>
        /// Gets the changed top-level resources which need their startup properties refreshed.
        /// </summary>
        public IEnumerable<IDiscoveryResource> ResourcesRequiringRefresh { get; }
    }
}
