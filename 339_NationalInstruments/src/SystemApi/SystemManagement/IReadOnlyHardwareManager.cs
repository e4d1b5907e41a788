using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Give read only access to a hardware manager object.
    /// </summary>
    public interface IReadOnlyHardwareManager
    {
        /// <summary>
        /// Gets the resources.
        /// </summary>
        IEnumerable<SystemApiResource> Resources { get; }

        /// <summary>
        /// Gets the property bags.
        /// </summary>
        /// <value>
        /// The property bags.
        /// </value>
        IReadOnlyCollection<IReadOnlyPropertyBag> PropertyBags { get; }

        /// <summary>
        /// Completely refreshes the hardware manager.
        /// </summary>
        /// <param name="firstRefreshOnly">If true, only the minimal set of items will be discovered and no icon information is cached.</param>
        Task RefreshAllAsync(bool firstRefreshOnly);


        /// <summary>
        /// Asynchronously refreshes the specified item.
        /// </summary>
        /// <param name="itemId">The item to refresh.</param>
        /// <param name="tagsToRefresh">The tags to attempt to refresh.</param>
        Task<IReadOnlyPropertyBag> RefreshSingleItemAsync(Guid itemId, params AttributeTag[] tagsToRefresh);


        /// <summary>
        /// Gets called asynchronously when resources are updated or new ones are found.
        /// NOTE: This event may be called on a background thread.
        /// </summary>
        event EventHandler<HardwareManagerUpdateEventArgs> ResourcesUpdated;

        /// <summary>
        /// Gets called asynchronously when the hardware manager has lost its connection to the system for any reason.
        /// NOTE: This event may be called on a background thread.
        /// </summary>
        event EventHandler<EventArgs> ConnectionLost;
    }
}
