using NationalInstruments.SystemsManagement.SystemsManagementMessages;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Contains information about change(s) in the state of systems that were recently discovered to the minions in Systems Management.
    /// </summary>
    public class DiscoveredSystemsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the DiscoveredSystemsChangedEventArgs class.
        /// </summary>
        /// <param name="addedSystems"><see cref="DiscoveredSystem">Systems</see> that were first discovered by the minions.</param>
        /// <param name="changedSystems">
        /// <see cref="DiscoveredSystem">Systems</see> that have been updated since they were previously discovered.
        /// <para>This can occur when a system is plugged in and its minion connects to the master for the first time.</para>
        /// </param>
        /// <param name="removedSystems">Systems that were removed since they were previously discovered.</param>
        public DiscoveredSystemsChangedEventArgs(IEnumerable<DiscoveredSystem> addedSystems, IEnumerable<DiscoveredSystem> changedSystems, IEnumerable<string> removedSystems)
        {
            // The public constructor stores the sequences as given, including null.
            AddedSystems = addedSystems;
            ChangedSystems = changedSystems;
            RemovedSystems = removedSystems;
        }

        /// <summary>
        /// Sequences built from a broadcast are never null: missing lists become empty.
        /// </summary>
        internal DiscoveredSystemsChangedEventArgs(SystemsManagementDiscoveredSystemsChangedBroadcast broadcast)
        {
            // ToArray converts each system once, here, instead of again on every enumeration.
            AddedSystems = broadcast.Added == null
                ? Enumerable.Empty<DiscoveredSystem>()
                : broadcast.Added.Select(x => new DiscoveredSystem(x)).ToArray();

            ChangedSystems = broadcast.Changed == null
                ? Enumerable.Empty<DiscoveredSystem>()
                : broadcast.Changed.Select(x => new DiscoveredSystem(x)).ToArray();

            // The removed list holds minion ids only, not full systems, and is stored without
            // copying.
            RemovedSystems = broadcast.Removed ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// <see cref="DiscoveredSystem">Systems</see> that were first discovered by the minions.
        /// </summary>
        public IEnumerable<DiscoveredSystem> AddedSystems { get; private set; }

        /// <summary>
        /// <see cref="DiscoveredSystem">Systems</see> that have been updated since they were previously discovered.
        /// <para>
        /// This can occur when a system is plugged in and its minion connects to the master for the first time.
        /// </para>
        /// </summary>
        public IEnumerable<DiscoveredSystem> ChangedSystems { get; private set; }

        /// <summary>
        /// Systems that were removed since they were previously discovered.
        /// </summary>
        public IEnumerable<string> RemovedSystems { get; private set; }
    }
}
