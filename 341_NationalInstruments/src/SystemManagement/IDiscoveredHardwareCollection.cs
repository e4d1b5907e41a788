using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The discovered hardware and the batches of changes to it (written new from FilteredDiscoveredHardwareCollection,
    /// which wraps one).
    /// </summary>
    public interface IDiscoveredHardwareCollection
    {
        /// <summary>Gets the discovered hardware.</summary>
        IEnumerable<ISystemModelContent> Hardware { get; }

        /// <summary>Raised when a batch of hardware updates has completed.</summary>
        event EventHandler<BatchHardwareUpdateEventArgs> BatchHardwareUpdatesCompleted;
    }
}
