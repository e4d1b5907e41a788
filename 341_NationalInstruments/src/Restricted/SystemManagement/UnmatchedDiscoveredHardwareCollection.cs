using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// A specialized <see cref="FilteredDiscoveredHardwareCollection"/> that filters for hardware in the given
    /// <see cref="IDiscoveredHardwareCollection"/>'s hardware list that is unmatched to any <see cref="IHardware"/>
    /// elements in a diagram.
    /// </summary>
    internal class UnmatchedDiscoveredHardwareCollection : FilteredDiscoveredHardwareCollection
    {
        private readonly IHardwareMatchmaker _hardwareMatchmaker;
        private readonly IDiscoveredHardwareCollection _discoveredHardwareCollection;

        /// <summary>
        /// Initializes a new instance of <see cref="UnmatchedDiscoveredHardwareCollection"/>.
        /// </summary>
        /// <param name="discoveredHardwareCollection">The unfiltered collection of hardware</param>
        /// <param name="hardwareMatchmaker">The <see cref="IHardwareMatchmaker"/> that functions as an override for
        /// match status</param>
        public UnmatchedDiscoveredHardwareCollection(IDiscoveredHardwareCollection discoveredHardwareCollection,
            IHardwareMatchmaker hardwareMatchmaker) : base(discoveredHardwareCollection)
        {
            if (hardwareMatchmaker == null)
            {
                throw new ArgumentNullException(nameof(hardwareMatchmaker));
            }

            _discoveredHardwareCollection = discoveredHardwareCollection;
            _hardwareMatchmaker = hardwareMatchmaker;
            // The subscription keeps this collection alive as long as the matchmaker; it is
            // removed on dispose.
            _hardwareMatchmaker.MatchesChanged += HandleMatchesChanged;
        }

        protected override void DisposeManagedResources()
        {
            _hardwareMatchmaker.MatchesChanged -= HandleMatchesChanged;
            base.DisposeManagedResources();
        }

        /// <remarks>This override returns true for any hardware, <see cref="IChannel"/> or otherwise, that is unmatched
        /// to any <see cref="IHardware"/> program elements in the diagram
        /// </remarks>
        /// <inheritdoc />
        protected override bool ShouldIncludeHardware(ISystemModelContent hardware)
        {
            // A channel counts as unmatched when any of its endpoint processes is unmatched; other
            // content is judged on itself.
            return !(hardware is IChannel channel) ?
                IsHardwareUnmatched(hardware) :
                channel.Endpoints.Any(x => IsHardwareUnmatched(x.Process));
        }

        private bool IsHardwareUnmatched(ISystemModelContent hardware)
        {
            // Partial matches count as placed, so only content with neither a partial nor an exact
            // match is included.
            return _hardwareMatchmaker.GetMatchingSystemDiagramContents<ISystemModelContent>(hardware,
                                             HardwareMatchStates.PartiallyOrExactlyMatched).Any() == false;
        }

        private void HandleMatchesChanged(object sender, MatchesChangedEventArgs e)
        {
            var changedContents = new HashSet<ISystemModelContent>();
            var changes = new List<HardwareEventArgs>();
            foreach (var matchChange in e.ExactMatchesChanged.Concat(e.PartialMatchesChanged))
            {
                // A broken match makes discovered content unplaced again, so it is reported as
                // added here; a new match is reported as removed.
                if (matchChange.ChangeType == MatchChangeType.MatchBroken)
                {
                    changes.Add(new HardwareAddedEventArgs(matchChange.DiscoveryContent));
                }
                else if (matchChange.ChangeType == MatchChangeType.MatchMade)
                {
                    changes.Add(new HardwareRemovedEventArgs(matchChange.DiscoveryContent, GetRootCatalogNameFromContent(matchChange.DiscoveryContent),
                        matchChange.DiscoveryContent.Parent, Enumerable.Empty<ISystemModelContent>()));
                }
                // Recorded for every change type, including types that add no event.
                changedContents.Add(matchChange.DiscoveryContent);
            }

            // Raises one batch only when a changed item is in the underlying hardware list, so
            // changes to hardware outside it raise nothing.
            if (changedContents.Count > 0 &&
               _discoveredHardwareCollection.Hardware.Any(h => changedContents.Contains(h)))
            {
                OnBatchHardwareUpdatesCompleted(new BatchHardwareUpdateEventArgs(changes));
            }
        }

        private XName GetRootCatalogNameFromContent(ISystemModelContent content)
        {
            // The catalog name is read only for rooted content with a curator; otherwise the
            // removal event carries null.
            return content.IsRooted() && content.Curator != null ?
                content.GetValue<XName>(FacadeSymbols.CatalogItemName) :
                null;
        }
    }
}
