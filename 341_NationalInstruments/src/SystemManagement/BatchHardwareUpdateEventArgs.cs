using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    ///     Records all outstanding updates to hardware that have happened in a system tag since it was last inspected
    /// </summary>
    [StableApi]
    public class BatchHardwareUpdateEventArgs : EventArgs
    {
        /// <summary>
        ///     Creates a new BatchHardwareUpdateEventArgs.
        /// </summary>
        /// <param name="allUpdatedHardware">All outstanding updates to hardware that occurred since the last inspection.</param>
        public BatchHardwareUpdateEventArgs(IReadOnlyCollection<HardwareEventArgs> allUpdatedHardware)
        {
            // The collection is stored without a copy, so the filtered views below reflect any
            // later change by the owner of the collection.
            AllUpdates = allUpdatedHardware;
        }

        /// <summary>
        ///     All outstanding updates to hardware that occurred since the last inspection.
        /// </summary>
        public IReadOnlyCollection<HardwareEventArgs> AllUpdates { get; }

        /// <summary>
        ///     Outstanding additions to hardware that have occurred since the last inspection.
        /// </summary>
        public IEnumerable<HardwareAddedEventArgs> Additions => AllUpdates.OfType<HardwareAddedEventArgs>();

        /// <summary>
        ///     Outstanding removals of hardware that have occurred since the last inspection.
        /// </summary>
        public IEnumerable<HardwareRemovedEventArgs> Removals => AllUpdates.OfType<HardwareRemovedEventArgs>();

        /// <summary>
        ///     Outstanding modifications to hardware that have occurred since the last inspection.
        /// </summary>
        public IEnumerable<HardwareModifiedEventArgs> Modifications => AllUpdates.OfType<HardwareModifiedEventArgs>();

        /// <summary>
        ///     Outstanding changes in ownership of hardware that have occurred since the last inspection.
        /// </summary>
        public IEnumerable<HardwareReparentedEventArgs> OwnerChanges => AllUpdates.OfType<HardwareReparentedEventArgs>();
    }
}
