using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents a collection of discovered hardware filtered based on which hardware is not matched.
    /// </summary>
    internal sealed class UnmatchedDiscoveredHardwareCollection : FilteredDiscoveredHardwareCollection
    {
        private readonly IHardwareMatchmaker _hardwareMatchmaker;
        private readonly IDiscoveredHardwareCollection _discoveredHardwareCollection;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnmatchedDiscoveredHardwareCollection"/> class.
        /// </summary>
        /// <param name="discoveredHardwareCollection">The nonfiltered discovered hardware.</param>
        /// <param name="hardwareMatchmaker">The given hardware matchmaker.</param>
        public UnmatchedDiscoveredHardwareCollection(IDiscoveredHardwareCollection discoveredHardwareCollection, IHardwareMatchmaker hardwareMatchmaker)
            : base(discoveredHardwareCollection)
        {
            // Only the matchmaker is null-checked here. The collection argument is handed to the
            // base class first.
            if (hardwareMatchmaker == null)
            {
                throw new ArgumentNullException(nameof(hardwareMatchmaker));
            }

            _discoveredHardwareCollection = discoveredHardwareCollection;
            _hardwareMatchmaker = hardwareMatchmaker;
            _hardwareMatchmaker.MatchesChanged += HandleMatchesChanged;
        }

        /// <summary>
        /// Called when the resource should be disposed.
        /// </summary>
        protected override void DisposeManagedResources()
        {
            _hardwareMatchmaker.MatchesChanged -= HandleMatchesChanged;
            base.DisposeManagedResources();
        }

        /// <summary>
        /// Should return true when wanting to include the hardware in the exposed collection.
        /// </summary>
        /// <param name="hardware">The hardware in question.</param>
        /// <returns>True if the hardware should be included; otherwise, false.</returns>
        protected override bool ShouldIncludeHardware(ISystemModelContent hardware)
        {
            // A channel counts as unmatched when any one of its endpoint processes is unmatched,
            // not just when all of them are.
            if (!(hardware is IChannel channel))
            {
                return IsHardwareUnmatched(hardware);
            }

            return channel.Endpoints.Any(x => IsHardwareUnmatched(x.Process));
        }

        private bool IsHardwareUnmatched(ISystemModelContent hardware)
        {
            return !_hardwareMatchmaker.GetMatchingSystemDiagramContents<ISystemModelContent>(hardware, HardwareMatchStates.PartiallyOrExactlyMatched).Any();
        }

        private void HandleMatchesChanged(object sender, MatchesChangedEventArgs e)
        {
            var changedContents = new HashSet<ISystemModelContent>();
            var updates = new List<HardwareEventArgs>();
            // Exact and partial match changes are treated the same way, because inclusion depends
            // on matching at either level.
            foreach (var change in e.ExactMatchesChanged.Concat(e.PartialMatchesChanged))
            {
                if (change.ChangeType == MatchChangeType.MatchBroken)
                {
                    // Prior match is gone, mimic the content was added to the catalog (for filtered view).
                    updates.Add(new HardwareAddedEventArgs(change.DiscoveryContent));
                }
                else if (change.ChangeType == MatchChangeType.MatchEstablished)
                {
                    // New match was obtained, mimics the content was removed from the catalog (for filtered view).
                    updates.Add(new HardwareRemovedEventArgs(
                        change.DiscoveryContent,
                        GetRootCatalogNameFromContent(change.DiscoveryContent),
                        change.DiscoveryContent.Parent,
                        Enumerable.Empty<ISystemModelContent>()));
                }

                changedContents.Add(change.DiscoveryContent);
            }

            // The batch event is raised only when a changed item is actually in the underlying
            // hardware collection. Changes to content this view never showed produce no event.
            if (changedContents.Count > 0 && _discoveredHardwareCollection.Hardware.Any(h => changedContents.Contains(h)))
            {
                OnBatchHardwareUpdatesCompleted(new BatchHardwareUpdateEventArgs(updates));
            }
        }

        private System.Xml.Linq.XName GetRootCatalogNameFromContent(ISystemModelContent content)
        {
            // Content that is unrooted or has no curator has no catalog name, so the removal event
            // carries null.
            if (!content.IsRooted() || content.Curator is null)
            {
                return null;
            }

            return CatalogItemUtilities.GetCatalogItemName(content);
        }
    }
}
