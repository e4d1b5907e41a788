using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// This partial class helps isolate the handling of the internal bag map that includes internal locking. It is
    /// added to the HardwareManager class via a partial so that the other threads can more easily be tracked.
    /// </summary>
    public sealed partial class HardwareManager
    {
        /// <summary>
        /// Guards _bagMap; every read and write of the cache takes this lock, and events are raised
        /// only after it is released.
        /// </summary>
        private readonly object _bagMapSyncObject = new object();
        /// <summary>
        /// Cache of item bags keyed by item ID; entries are replaced by TransferPropertyBagWithID
        /// and removed by RemoveDevice.
        /// </summary>
        private readonly Dictionary<Guid, PropertyBag> _bagMap = new Dictionary<Guid, PropertyBag>();
    }
}
