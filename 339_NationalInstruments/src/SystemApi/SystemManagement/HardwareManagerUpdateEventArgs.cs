using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Contains all filtered hardware items that changed by type; Added, Changed, Removed. Also shows what items require refresh (i.e. in a compile state). This object is stateless.
    /// </summary>
    public class HardwareManagerUpdateEventArgs : EventArgs
    {
        /// <summary>
        /// Event args for updates in a hardware manager
        /// </summary>
        /// <param name="addedResources"></param>
        /// <param name="changedResources"></param>
        /// <param name="removedResources"></param>
        /// <param name="resourcesRequiringRefresh"></param>
        public HardwareManagerUpdateEventArgs(IReadOnlyList<SystemApiResource> addedResources, IReadOnlyList<SystemApiResource> changedResources, IReadOnlyList<SystemApiResource> removedResources, IReadOnlyList<SystemApiResource> resourcesRequiringRefresh)
        {
            // The lists are stored as given, so the args reflect any later change a caller makes
            // to them; no list is checked for null.
            AddedResources = addedResources;
            ChangedResources = changedResources;
            RemovedResources = removedResources;
            ResourcesRequiringRefresh = resourcesRequiringRefresh;
        }

        /// <summary>
        /// hardware items that were added since the last update event
        /// </summary>
        public IReadOnlyList<SystemApiResource> AddedResources { get; }

        /// <summary>
        /// hardware items that changed since the last update event
        /// </summary>
        public IReadOnlyList<SystemApiResource> ChangedResources { get; }

        /// <summary>
        /// hardware items that were removed since the last update event
        /// </summary>
        public IReadOnlyList<SystemApiResource> RemovedResources { get; }

        /// <summary>
        /// hardware items that are in compile state since the last update event
        /// </summary>
        public IReadOnlyList<SystemApiResource> ResourcesRequiringRefresh { get; }
    }
}
