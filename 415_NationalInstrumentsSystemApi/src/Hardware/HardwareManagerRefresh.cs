using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// This partial class helps isolate the handling of the internal refresh related APIs that include internal
    /// locking. It is added to the HardwareManager class via a partial so that the other threads can more easily be
    /// tracked.
    /// </summary>
    public sealed partial class HardwareManager
    {
        /// <summary>
        /// Per item, the outstanding single-item refresh requests as token and task pairs; an
        /// item's list can hold several requests at once.
        /// </summary>
        private readonly Dictionary<Guid, List<KeyValuePair<Guid, TaskCompletionSource<PropertyBag>>>>
                _pendingSingleItemRefreshes =
                    new Dictionary<Guid, List<KeyValuePair<Guid, TaskCompletionSource<PropertyBag>>>>();

        /// <summary>
        /// Separate from the cache and instance locks; refresh bookkeeping never takes those while
        /// holding this one.
        /// </summary>
        private readonly object _pendingSingleItemRefreshLock = new object();
    }
}
