/*
 * Keeps a cache of matches between discovered hardware and diagram content, and edits the diagram
 * to follow discovery changes with no user input. The first OnDiagramChanged call seeds the cache
 * by pairing contents that share a discovery address, then subscribes to the catalog's
 * batch-completed event. Each batch runs in one top-level non-user transaction: additions and
 * modifications are first queued into private lists, then removals, copies, reparenting, channel
 * rebuilding and symbol copying run in that order inside one cache batch, and the observer is
 * notified. While PauseHardwareMatching is active, processes added or moved on the diagram are
 * recorded so that later discovery additions for them become symbol copies instead of new diagram
 * content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemManagement
{
    /// <summary>
    /// A <see cref="IHardwareMatchmakerController"/> that automatically synchronizes the <see cref="MatchedHardwareCache"/>
    /// with discoveries without any user interaction.
    /// </summary>
    internal class SynchronizingHardwareMatchmakerController : IHardwareMatchmakerController
    {
        /// <summary>
        /// Set to null by OnDetaching; EnsureRegisteredForEvents and OnDetaching both check for
        /// null before using it.
        /// </summary>
        private NationalInstruments.SystemManagement.IDiscoveryCatalog _discoveryCatalog;
        private IFacade _diagramFacade;
        private IMatchedHardwareUpdateObserver _observer;
        /// <summary>
        /// Becomes true only once the catalog handler is attached, so until then every
        /// OnDiagramChanged call reruns the initial population.
        /// </summary>
        private bool _initialized = false;
        /// <summary>
        /// Count of pauses not yet disposed; nested pauses stack, and diagram additions are only
        /// recorded while it is above zero.
        /// </summary>
        private int _trackingNewDiagramContent;
        private MatchedHardwareCache _cache = new MatchedHardwareCache();
        /// <summary>
        /// Processes added or moved on the diagram during a pause; ProcessHardwareAddition checks
        /// it, and it is emptied when the last pause ends.
        /// </summary>
        private readonly List<IProcess> _deployedHardware = new List<IProcess>();

        public SynchronizingHardwareMatchmakerController(NationalInstruments.SystemManagement.IDiscoveryCatalog discoveryCatalog, IFacade diagramFacade, IMatchedHardwareUpdateObserver observer)
        {
            _discoveryCatalog = discoveryCatalog;
            _diagramFacade = diagramFacade;
            _observer = observer;
        }

        /// <summary>
        /// The cache itself is handed out, so callers query the same matches this class makes and
        /// breaks.
        /// </summary>
        public NationalInstruments.SystemManagement.IHardwareMatchmaker HardwareMatchmaker => _cache;

        public void OnDiagramChanged(IEnumerable<OwnerChange<ISystemModelContent, ISystemModelContent>> ownerChanges, IEnumerable<Tuple<ISystemModelContent, DynamicPropertySymbol>> symbolChanges)
        {
            // Removals are dropped and only process targets are kept; the query is deferred and
            // only enumerated in the pause branch below.
            var addedOrMovedContents = ownerChanges.Where(x => x.Kind != OwnerChangeKind.Remove).Select(x => x.Target).OfType<IProcess>();
            if (!_initialized)
            {
                // Matches are seeded before the handler is attached, and attaching sets
                // _initialized so this branch runs at most once per successful registration.
                PopulateInitialMatches();
                EnsureRegisteredForEvents();
            }
            else if (_trackingNewDiagramContent > 0)
            {
                _deployedHardware.AddRange(addedOrMovedContents);
            }
        }

        public void UpdateMatchStateForDiagramChange()
        {
            //no-op
        }

        public IDisposable PauseHardwareMatching()
        {
            // The counter and list are plain fields with no locking, so callers must be on the
            // host's thread.
            Log.Assert(2824801250u, _diagramFacade.Curator.Host.CheckAccess(), "Hardware matching can only be paused on the main thread.");
            ++_trackingNewDiagramContent;
            // Only the outermost disposal clears the list: with two nested pauses the counter goes
            // 1→2, the first disposal brings it to 1 and keeps the list, the second reaches 0 and
            // clears it.
            return new DisposeAction(() =>
            {
                if (--_trackingNewDiagramContent == 0)
                {
                    _deployedHardware.Clear();
                }
            });
        }

        public void SetHardwareMatchingEnabled(bool enabled)
        {
            // Always throws, since this controller has no enable or disable state to configure.
            throw new InvalidOperationException("Hardware matching state configuration is not supported on the " + nameof(SynchronizingHardwareMatchmakerController) + ".");
        }

        #region Initial population

        /// <summary>
        /// Builds an address-keyed dictionary of discovered hardware; two discovered contents with
        /// equal keys under the dictionary's default equality would make ToDictionary throw.
        /// </summary>
        private void PopulateInitialMatches()
        {
            var discoveredContent = _discoveryCatalog.Hardware;
            var keyedDiscoveredHardware = GetContentsByDiscoveryAddress(discoveredContent).ToDictionary(x => x.Key, x => x.Value);

            var diagramContent = _diagramFacade.RootTree.SelfAndDescendantContent;
            var keyedDiagramHardware = GetContentsByDiscoveryAddress(diagramContent);

            // All initial matches are reported as one batch tagged with the Initial source.
            using (_cache.BeginBatchChanges(NationalInstruments.SystemManagement.MatchChangeSource.Initial))
            {
                // Diagram contents whose address has no discovered counterpart are skipped; the
                // diagram side is not deduplicated, so several diagram contents with one address
                // are each matched to the same discovered content.
                foreach (var diagram in keyedDiagramHardware)
                {
                    ISystemModelContent discoveredMaybe;
                    if (!keyedDiscoveredHardware.TryGetValue(diagram.Key, out discoveredMaybe))
                    {
                        continue;
                    }
                    var diagramMaybe = diagram.Value;

                    _cache.MakeMatch(discoveredMaybe, diagramMaybe, NationalInstruments.SystemManagement.HardwareMatchType.Exact);
                }
            }
        }

        /// <summary>
        /// Lazy iterator; contents without a discovery address value are left out.
        /// </summary>
        private IEnumerable<KeyValuePair<NationalInstruments.SystemManagement.DiscoveryAddress, ISystemModelContent>> GetContentsByDiscoveryAddress(IEnumerable<ISystemModelContent> contents)
        {
            foreach (var content in contents)
            {
                if (content.TryGetValue(DiscoverySymbols.DiscoveryAddress, out var address))
                {
                    yield return new KeyValuePair<DiscoveryAddress, ISystemModelContent>(address, content);
                }
            }
        }

        #endregion

        #region Discovery change event handling

        /// <summary>
        /// Attaches the handler at most once; after OnDetaching the catalog is null, so it is not
        /// attached again.
        /// </summary>
        public void EnsureRegisteredForEvents()
        {
            if (_discoveryCatalog != null && !_initialized)
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted += OnBatchHardwareUpdatesCompleted;
                _initialized = true;
            }
        }

        /// <summary>
        /// _initialized stays true after detaching, so later diagram changes do not trigger another
        /// initial population.
        /// </summary>
        public virtual void OnDetaching()
        {
            if (_discoveryCatalog != null)
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted -= OnBatchHardwareUpdatesCompleted;
                _discoveryCatalog = null;
            }
        }

        /// <summary>
        /// Every diagram edit made for one batch happens inside this single non-user transaction,
        /// which AddPlaceDiscoveredContentsTag reads as the active composite transaction.
        /// </summary>
        private void OnBatchHardwareUpdatesCompleted(object sender, BatchHardwareUpdateEventArgs e)
        {
            _diagramFacade.TransactionManager.TransactTopLevel(
                "Synchronizing diagram with discovery catalog",
                TransactionPurpose.NonUser,
                () => SynchronizeDiagramWithBatchHardwareUpdates(e));
        }

        #endregion

        #region Reconciliation

        /// <summary>
        /// Additions and modifications only fill queues here. Removals run before copies so stale
        /// content is gone first; copies run before reparenting and channel work so parents and
        /// endpoints already have matches to look up; symbol copying runs last so it also covers
        /// entries queued while copying. HasMatchChanges is read before the cache batch closes.
        /// </summary>
        private void SynchronizeDiagramWithBatchHardwareUpdates(BatchHardwareUpdateEventArgs args)
        {
            foreach (var addition in args.Additions)
            {
                ProcessHardwareAddition(addition);
            }

            foreach (var modification in args.Modifications)
            {
                ProcessHardwareModification(modification);
            }

            bool hasMatchChanges;
            using (_cache.BeginBatchChanges(MatchChangeSource.HardwareChange))
            {
                RemoveDiagramContentsForRemovedHardware(args.Removals);
                AddDiagramContentsForAddedHardware();
                ReparentDiagramContentsForReparentedHardware(args.OwnerChanges);
                ConnectDiagramContentsForAddedChannels();
                CopyChangedSymbolsForModifiedHardware();
                hasMatchChanges = _cache.HasMatchChanges;
            }
            // Both notifications are sent for every batch, even when nothing changed.
            _observer.OnHardwareMatchStateUpdated(MatchedHardwareUpdateSources.DiscoveryChange, hasMatchChanges);
            _observer.OnMatchedDiscoveryContentSymbolChanged();
        }

        #region Added/Modified/Removed/Reparented processing

        /// <summary>
        /// Channels are always queued; other processes are ignored when restricted. A process
        /// recorded during a pause gets a copy of its overridden values instead of new diagram
        /// content, and content that is neither a channel nor a process is ignored.
        /// </summary>
        private void ProcessHardwareAddition(HardwareAddedEventArgs e)
        {
            var addedChannel = e.Hardware as IChannel;
            if (addedChannel != null)
            {
                _addedChannels.Add(addedChannel);
            }
            else if (e.Hardware is IProcess addedHardware && addedHardware.GetMetadata().AccessModifier != CatalogAccessModifier.Restricted)
            {
                if (_deployedHardware.Contains(addedHardware))
                {
                    EnqueueFullSymbolCopy(addedHardware);
                }
                else
                {
                    _addedHardware.Add(addedHardware);
                }
            }
        }

        private readonly List<IProcess> _addedHardware = new List<IProcess>();
        private readonly List<IChannel> _addedChannels = new List<IChannel>();
        private readonly List<HardwareModification> _modifiedHardware = new List<HardwareModification>();
        
        /// <summary>
        /// Queues only symbols for which the facade reports an overridden catalog value; the list
        /// is built immediately from the current values.
        /// </summary>
        private void EnqueueFullSymbolCopy(ISystemModelContent discoveryContent)
        {
            _modifiedHardware.Add(new HardwareModification()
            {
                Hardware = discoveryContent,
                ChangedOrAddedSymbols = discoveryContent.Values
                    .Select(x => x.Key)
                    .Where(s => _diagramFacade.IsCatalogValueOverridden(discoveryContent, s))
                    .ToList()
            });
        }

        /// <summary>
        /// Cleared symbols cause a throw that leaves the transaction callback; restricted hardware
        /// is skipped.
        /// </summary>
        private void ProcessHardwareModification(HardwareModifiedEventArgs e)
        {
            if (e.ClearedSymbols.Any())
            {
                throw new NotSupportedException(LocalizationHelpers.NotLocalized($"Synchronizing cleared symbols on discovery content is not supported."));
            }

            if (e.Hardware.GetMetadata().AccessModifier == NationalInstruments.SourceModel.CatalogAccessModifier.Restricted)
            {
                return;
            }

            // Changed and added symbols are merged lazily; the sequence is enumerated later in
            // CopyChangedSymbolsForModifiedHardware.
            var changedSymbols = e.ChangedSymbols.Concat(e.AddedSymbols).Select(x => x.Symbol);
            _modifiedHardware.Add(new HardwareModification()
            {
                Hardware = e.Hardware,
                ChangedOrAddedSymbols = changedSymbols,
            });
        }

        /// <summary>
        /// Only removals of processes are walked, each with its removed children after the process
        /// itself. The second loop's variable holds removed channels and removes the diagram root
        /// of the same kind and address.
        /// </summary>
        private void RemoveDiagramContentsForRemovedHardware(IEnumerable<HardwareRemovedEventArgs> args)
        {
            foreach (var discoveredContent in args.Where(r => r.Hardware is IProcess).SelectMany(r => r.RemovedChildren.Prepend(r.Hardware)))
            {
                var diagramContent = GetMatchInDiagramOrDefault(discoveredContent);
                if (diagramContent != null)
                {
                    // Content no longer in the tree is not removed again, but its match is still
                    // broken so the cache keeps no entry for it.
                    if (diagramContent.IsRooted())
                    {
                        _diagramFacade.RemoveContent(diagramContent);
                    }

                    _cache.BreakMatch(discoveredContent, diagramContent, NationalInstruments.SystemManagement.HardwareMatchType.Exact);
                }
            }

            foreach (IChannel addedChannel in args.Select(r => r.Hardware).OfType<IChannel>())
            {
                var diagramRoot = GetDiagramRootWithMatchingAddress(addedChannel);
                if (diagramRoot != null && diagramRoot.IsRooted())
                {
                    _diagramFacade.RemoveContent(diagramRoot);
                }
            }
        }

        /// <summary>
        /// Parents are handled before children, so a child finds its parent's fresh diagram copy.
        /// Unmatched hardware is copied at the root when it has no parent, under the parent's match
        /// when there is one, and skipped when the parent is unmatched; already-matched hardware
        /// gets a full symbol copy unless an ancestor is in this same list. Example: parent P and
        /// child C both new: P is copied first and matched, then C is copied under P's copy.
        /// </summary>
        private void AddDiagramContentsForAddedHardware()
        {
            foreach (IProcess addedHardware in _addedHardware.OrderByDependencies(x => x.AncestorProcesses))
            {
                IProcess parentDiagramContent = null;
                var diagramContent = GetMatchInDiagramOrDefault(addedHardware);
                if (diagramContent == null)
                {
                    if (addedHardware.Parent != null)
                    {
                        parentDiagramContent = GetMatchInDiagramOrDefault(addedHardware.Parent) as IProcess;
                    }

                    if (addedHardware.Parent == null || parentDiagramContent != null)
                    {
                        // Only the first returned content is tagged and matched.
                        diagramContent = _diagramFacade.CopyContent(addedHardware, parentDiagramContent).FirstOrDefault();
                        AddPlaceDiscoveredContentsTag(addedHardware, diagramContent);
                    }
                }
                else if (!AncestorWasAddedInCurrentUpdate(addedHardware))
                {
                    EnqueueFullSymbolCopy(addedHardware);
                }

                if (diagramContent != null)
                {
                    _cache.MakeMatch(addedHardware, diagramContent, NationalInstruments.SystemManagement.HardwareMatchType.Exact);
                }
            }
            _addedHardware.Clear();
        }

        private bool AncestorWasAddedInCurrentUpdate(IProcess discoveryContent)
        {
            // Linear scan over the pending list; the hardware itself is excluded from its own
            // ancestor check.
            return _addedHardware.Where(x => x != discoveryContent).Any(x => discoveryContent.AncestorProcesses.Contains(x));
        }

        /// <summary>
        /// One tag per transaction, created on first use and accumulating discovery-to-diagram
        /// pairs; a repeat for the same discovery content overwrites its entry.
        /// </summary>
        private void AddPlaceDiscoveredContentsTag(ISystemModelContent discoveryContent, ISystemModelContent diagramContent)
        {
            var transaction = _diagramFacade.TransactionManager.ActiveCompositeTransaction;
            var placeDiscoveredContents = transaction.GetFirstTag<PlaceDiscoveredContentsTag>();
            if (placeDiscoveredContents == null)
            {
                placeDiscoveredContents = new PlaceDiscoveredContentsTag();
                transaction.AddTag(placeDiscoveredContents);
            }

            placeDiscoveredContents.DiscoveredToDiagramContents[discoveryContent] = diagramContent;
        }

        /// <summary>
        /// Only hardware already matched in the diagram is considered; its new discovery parent
        /// must also be matched.
        /// </summary>
        private void ReparentDiagramContentsForReparentedHardware(IEnumerable<HardwareReparentedEventArgs> reparentedHardware)
        {
            foreach (var discoveredContent in reparentedHardware.Select(h => h.Hardware))
            {
                var diagramContent = GetMatchInDiagramOrDefault(discoveredContent);
                if (diagramContent != null)
                {
                    // If the new parent has no diagram match, diagramParent is null, and the
                    // diagram content is left where it is.
                    var diagramParent = GetMatchInDiagramOrDefault(discoveredContent.Parent) as IProcess;
                    if (diagramParent == null)
                    {
                        continue;
                    }
                    // Looks under the new diagram parent for a child of the same kind and
                    // discovery address.
                    var existingTargetElement = GetMatchingDiagramChild(diagramParent, discoveredContent);
                    if (existingTargetElement == null)
                    {
                        // No such child, so the matched content is moved; when the found child is
                        // the matched content itself, nothing changes.
                        _diagramFacade.Reparent(diagramContent, diagramParent);
                    }
                    else if (existingTargetElement != diagramContent)
                    {
                        // the diagram content previously contained the discovery content, but the model has changed and the symbol is no longer present. Replace the mapping.
                        _cache.BreakMatch(discoveredContent, diagramContent, NationalInstruments.SystemManagement.HardwareMatchType.Exact);
                        // The old match is broken before the new one is made, keeping at most one
                        // match per discovery content as GetMatchInDiagramOrDefault asserts.
                        _cache.MakeMatch(discoveredContent, existingTargetElement, NationalInstruments.SystemManagement.HardwareMatchType.Exact);
                        _diagramFacade.RemoveContent(diagramContent);
                    }
                }
            }
        }

        private ISystemModelContent GetMatchingDiagramChild(IProcess diagramParent, ISystemModelContent discoveryChild)
        {
            // Kinds are compared by name, then the first child with an equal address is taken.
            return diagramParent.Subprocesses.OfKind(discoveryChild.Kind.Name).FirstOrDefault(x => HasMatchingDiscoveryAddress(x, discoveryChild));
        }

        private ISystemModelContent GetDiagramRootWithMatchingAddress(ISystemModelContent discoveryChild)
        {
            return _diagramFacade.RootTree.Roots.OfKind(discoveryChild.Kind.Name)
                .FirstOrDefault(x => HasMatchingDiscoveryAddress(x, discoveryChild));
        }

        /// <summary>
        /// False when either side lacks an address; equality uses the address symbol's own
        /// comparer.
        /// </summary>
        private static bool HasMatchingDiscoveryAddress(ISystemModelContent a, ISystemModelContent b)
        {
            return a.TryGetValue(DiscoverySymbols.DiscoveryAddress, out var addressA) && b.TryGetValue(DiscoverySymbols.DiscoveryAddress, out var addressB) && DiscoverySymbols.DiscoveryAddress.EqualityComparer.Equals(addressA, addressB);
        }

        #endregion

        #region Channel creation/removal reconciliation

        /// <summary>
        /// Each matched endpoint must be an IPort, since the cast throws otherwise.
        /// </summary>
        private void ConnectDiagramContentsForAddedChannels()
        {
            foreach (var addedChannel in _addedChannels)
            {
                XName channelName = addedChannel.GetCatalogItemName();
                var diagramEndpoints =
                    (from discoveryEndpoint in addedChannel.Endpoints.Select(GetMatchInDiagramOrDefault).WhereNotNull()
                        select (IPort)discoveryEndpoint).ToArray();
                // The first existing channel on any matched endpoint is removed, and a new root
                // channel is made only when at least two endpoints matched; for three endpoints
                // with one match, the old channel goes and none is created.
                var diagramChannel = diagramEndpoints.Select(ep => ep.Channel).WhereNotNull().FirstOrDefault();

                if (diagramChannel != null)
                {
                    _diagramFacade.RemoveContent(diagramChannel);
                }
                if (diagramEndpoints.Length > 1)
                {
                    var newDiagramChannel = _diagramFacade.CreateRootChannel(channelName, diagramEndpoints);
                    // The address is copied so a later channel removal can find this root through
                    // GetDiagramRootWithMatchingAddress.
                    CopyDiscoveryAddress(addedChannel, newDiagramChannel);
                }
            }

            _addedChannels.Clear();
        }

        private void CopyDiscoveryAddress(IChannel discoveredChannel, IChannel diagramChannel)
        {
            var discoveredAddress = discoveredChannel.GetValue(DiscoverySymbols.DiscoveryAddress);
            _diagramFacade.SetValue(diagramChannel, DiscoverySymbols.DiscoveryAddress, discoveredAddress);
        }

        #endregion

        #region Overwriting of catalog symbols

        /// <summary>
        /// Entries whose hardware has no diagram match are dropped, and symbols with no value on
        /// the discovery side are not written.
        /// </summary>
        private void CopyChangedSymbolsForModifiedHardware()
        {
            foreach (var hardwareModification in _modifiedHardware)
            {
                var diagramContent = GetMatchInDiagramOrDefault(hardwareModification.Hardware);
                if (diagramContent != null)
                {
                    foreach (var changedSymbol in hardwareModification.ChangedOrAddedSymbols)
                    {
                        object value;
                        if (hardwareModification.Hardware.TryGetValueUnsafe(changedSymbol, out value))
                        {
                            _diagramFacade.SetValueUnsafe(diagramContent, changedSymbol, value);
                        }
                    }
                }
            }
            _modifiedHardware.Clear();
        }

        /// <summary>
        /// Pairs a discovery content with the symbols to copy onto its diagram match.
        /// </summary>
        private struct HardwareModification
        {
            public ISystemModelContent Hardware { get; set; }
            public IEnumerable<DynamicPropertySymbol> ChangedOrAddedSymbols { get; set; }
        }

        #endregion

        #region Match Queries

        /// <summary>
        /// Returns null for null input, such as the parent of a root, and accepts partial as well
        /// as exact matches, asserting there is at most one.
        /// </summary>
        private ISystemModelContent GetMatchInDiagramOrDefault(ISystemModelContent discoveryContent)
        {
            if (discoveryContent == null)
            {
                return null;
            }

            var maybes = _cache.GetMatchingSystemDiagramContents<ISystemModelContent>(discoveryContent, NationalInstruments.SystemManagement.HardwareMatchStates.PartiallyOrExactlyMatched).ToArray();

            Log.Assert(3197837387u, maybes.HasFewerThan(2), "Multiple diagram contents matched the specified discovery content.");
            return maybes.FirstOrDefault();
        }

        #endregion

        #endregion
    }
}
