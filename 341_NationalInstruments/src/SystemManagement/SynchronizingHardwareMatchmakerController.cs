using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Synchronizes hardware that is discovered in the Measurement & Automation Explorer with the System Diagram.
    /// </summary>
    /// Connects to the catalog and sets up event provider.
    /// This class is where the matching workflow is kicked off, and is the only component of system hardware matching
    /// that directly modifies the diagram contents.
    /// 
    /// This class is responsible for synchronizing the diagram and the catalog, so it needs to know about the behaviors
    /// of content in both the diagram and the catalog. If adding additional functionality related to the diagram or
    /// catalog, this class needs to change to accommodate it.
    internal sealed class SynchronizingHardwareMatchmakerController : ServiceAggregator, IHardwareMatchmakerController
    {
        private IDiscoveryCatalog _discoveryCatalog;
        private readonly IFacade _diagramFacade;
        private readonly IMatchedHardwareUpdateObserver _observer;
        private readonly IScheduledActivityManager _scheduledActivityManager;
        
        private readonly MatchedHardwareCache _cache = new MatchedHardwareCache();
        private readonly List<IProcess> _addedHardware = new List<IProcess>();
        private readonly List<IChannel> _addedChannels = new List<IChannel>();

        private struct HardwareModification
        {
            public ISystemModelContent Hardware { get; set; }
            public IEnumerable<DynamicPropertySymbol> ChangedOrAddedSymbols { get; set; }
            public IEnumerable<DynamicPropertySymbol> ClearedSymbols { get; set; }
        }

        private readonly List<HardwareModification> _modifiedHardware = new List<HardwareModification>();
        
        // Keep track of all the hardware that was part of the initial deploy operation so that when/if it is
        // removed, we can remove it from the diagram as well.
        private readonly List<IProcess> _deployedHardware = new List<IProcess>();
        
        private bool _initialized;
        private int _trackingNewDiagramContent;

        private readonly SystemFilterManager _filterManager;

        public SynchronizingHardwareMatchmakerController(IDiscoveryCatalog discoveryCatalog, IFacade diagramFacade, IMatchedHardwareUpdateObserver observer, IScheduledActivityManager scheduledActivityManager)
        {
            _discoveryCatalog = discoveryCatalog;
            _diagramFacade = diagramFacade;
            _observer = observer;
            _scheduledActivityManager = scheduledActivityManager;

            var remoteSystemsManager = diagramFacade.Curator.Host.GetSharedExportedValueOrDefault<IRemoteSystemsManager>();
            _filterManager = new SystemFilterManager(discoveryCatalog, remoteSystemsManager);
            // Changing the selected system re-runs synchronization with synthetic additions and
            // removals.
            _filterManager.SelectedSystemFilterChanged += OnSelectedSystemFilterChanged;
            AttachService(_filterManager);
        }

        public IHardwareMatchmaker HardwareMatchmaker => _cache;
        
        public void OnDiagramChanged(IEnumerable<OwnerChange<ISystemModelContent, ISystemModelContent>> ownerChanges, IEnumerable<Tuple<ISystemModelContent, DynamicPropertySymbol>> symbolChanges)
        {
            // We only tie into the owner changed events of the diagram so that we don't have restoration logic to re-synchronize
            // symbol changes for a persistent deployment.
            
            // Track the parents of added content as what is deployed.
            var addedContentParents = ownerChanges
                .Where(x => x.Kind != OwnerChangeKind.Remove)
                .Select(x => x.Target)
                .OfType<IProcess>();

            // If we aren't initialized, then we're looking for pre-existing matches. Otherwise, just
            // track new content.
            if (!_initialized)
            {
                PopulateInitialMatches();
                EnsureRegisteredForEvents();
            }
            else if (_trackingNewDiagramContent > 0)
            {
                // Parents of added content count as deployed only while matching is paused.
                // Outside a pause, added content is not recorded.
                _deployedHardware.AddRange(addedContentParents);
            }
        }

        public void UpdateMatchStateForDiagramChange()
        {
            // Noop since we don't have any diagram-specific state tracking for our matches.
        }

        public IDisposable PauseHardwareMatching()
        {
            Log.Assert(2824801250, _diagramFacade.Curator.Host.CheckAccess(), "Hardware matching can only be paused on the main thread.");

            // A counter rather than a flag lets pauses nest. With two pauses open, disposing one
            // leaves the count at 1, so added content is still tracked as deployed.
            _trackingNewDiagramContent++;

            return new DisposeAction(() =>
            {
                // The deployed list is cleared only when the last outstanding pause is disposed.
                // Until then, hardware removed and later re-added is restored instead of being
                // recreated.
                if (--_trackingNewDiagramContent == 0)
                {
                    _deployedHardware.Clear();
                }
            });
        }
        
        /// <summary>
        /// Synchronizes the state of new discovered hardware changes with the diagram is always performed in this design,
        /// disabling hardware matching is not possible.
        /// </summary>
        /// <param name="enabled">Whether hardware matching should be enabled.</param>
        public void SetHardwareMatchingEnabled(bool enabled)
        {
            // This always throws, because matching cannot be turned off in this controller.
            throw new InvalidOperationException("Hardware matching state configuration is not supported on the SynchronizingHardwareMatchmakerController.");
        }

        /// <summary>
        /// Populates the hardware matchmaker cache.
        /// 
        /// Can also be used when much of the discovery catalog needs to be rematched with the diagram content, and then
        /// the observer gets a notification that all hardware needs to be re-synchronized with the UI.
        /// </summary>
        private void PopulateInitialMatches()
        {
            var discoveryContents = _discoveryCatalog.Hardware;
            // ToDictionary throws if two catalog items share a discovery address.
            var discoveryContentsByAddress = GetContentsByDiscoveryAddress(discoveryContents).ToDictionary(x => x.Key, x => x.Value);

            var allDiagramContent = _diagramFacade.RootTree.SelfAndDescendantContent;
            var diagramContentsByAddress = GetContentsByDiscoveryAddress(allDiagramContent);

            // All initial matches are made in one batch tagged as the initial source.
            using (_cache.BeginBatchChanges(MatchChangeSource.Initial))
            {
                foreach (var diagramPair in diagramContentsByAddress)
                {
                    // Each diagram address is looked up directly in the catalog dictionary. Diagram
                    // content whose address no catalog item has is skipped.
                    if (!discoveryContentsByAddress.TryGetValue(diagramPair.Key, out var discovery))
                    {
                        continue;
                    }
                    var diagram = diagramPair.Value;

                     _cache.MakeMatch(discovery, diagram, HardwareMatchType.Exact);
                }
            }
        }

        private IEnumerable<KeyValuePair<DiscoveryAddress, ISystemModelContent>> GetContentsByDiscoveryAddress(IEnumerable<ISystemModelContent> contents)
        {
            foreach (var content in contents)
            {
                if (content.TryGetValue(DiscoverySymbols.DiscoveryAddress, out DiscoveryAddress address))
                {
                    yield return new KeyValuePair<DiscoveryAddress, ISystemModelContent>(address, content);
                }
            }
        }

        public void EnsureRegisteredForEvents()
        {
            // Registration happens at most once. The flag set here also stops OnDiagramChanged
            // from repopulating matches.
            if (_discoveryCatalog != null && !_initialized)
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted += OnBatchHardwareUpdatesCompleted;
                _initialized = true;
            }
        }

        public void OnDetaching()
        {
            _filterManager.OnDetaching();

            if (_discoveryCatalog != null)
            {
                _discoveryCatalog.BatchHardwareUpdatesCompleted -= OnBatchHardwareUpdatesCompleted;
                // Nulling the catalog stops EnsureRegisteredForEvents from subscribing again after
                // detaching.
                _discoveryCatalog = null;
            }
        }

        private void ProcessHardwareAddition(HardwareAddedEventArgs e)
        {
            if (e.Hardware is IChannel channel)
            {
                // Channels are held until hardware has been added, because connecting them needs
                // diagram matches for their endpoints.
                _addedChannels.Add(channel);
            }
            else if (e.Hardware is IProcess process && process.GetMetadata().AccessModifier != CatalogAccessModifier.Restricted)
            {
                // If we are re-adding hardware that was removed, but the diagram still has it, we need to restore the whole state
                // so that previously overridden values that no longer exist in the catalog will be used rather than
                // deleting the content and then adding it back in.
                if (_deployedHardware.Contains(process))
                {
                    // Hardware that is still deployed in the diagram is not copied again. Only the
                    // symbols whose catalog value is overridden in the diagram are queued for
                    // copying onto the existing content.
                    EnqueueFullSymbolCopy(process);
                }
                else
                {
                    // Diagram content is created later, in AddDiagramContentsForAddedHardware,
                    // inside the match batch.
                    _addedHardware.Add(process);
                }
            }
        }

        private void EnqueueFullSymbolCopy(ISystemModelContent discoveryContent)
        {
            _modifiedHardware.Add(new HardwareModification{
                Hardware = discoveryContent,
                ChangedOrAddedSymbols = discoveryContent.Values
                    .Select(x => x.Key)
                    .Where(s => _diagramFacade.IsCatalogValueOverridden(discoveryContent, s))
                    .ToList()
            });
        }

        private void ProcessHardwareModification(HardwareModifiedEventArgs e)
        {
            // Restricted hardware is never copied or updated.
            if (e.Hardware.GetMetadata().AccessModifier == CatalogAccessModifier.Restricted)
            {
                return;
            }

            // Changed and added symbols are handled the same way: both are copied from the
            // catalog.
            var addedOrChangedSymbols = e.ChangedSymbols.Concat(e.AddedSymbols).Select(x => x.Symbol);
            var clearedSymbols = e.ClearedSymbols.Select(x => x.Symbol);

            _modifiedHardware.Add(new HardwareModification{
                Hardware = e.Hardware,
                ChangedOrAddedSymbols = addedOrChangedSymbols,
                ClearedSymbols = clearedSymbols,
            });
        }

        private void OnBatchHardwareUpdatesCompleted(object sender, BatchHardwareUpdateEventArgs e)
        {
            // Removals are not filtered by system, so hardware that disappears is removed from the
            // diagram whichever system is selected.
            SynchronizeDiagramWithEvents(
                e.Additions.Where(EventMatchesSystemFilter),
                e.Modifications.Where(EventMatchesSystemFilter),
                e.OwnerChanges.Where(EventMatchesSystemFilter),
                e.Removals);
        }

        private void OnSelectedSystemFilterChanged(object sender, SystemFilterChangedEventArgs eventArgs)
        {
            var contentsToAdd = DiscoveredHardwareCollection.GetContentsOfAssociatedSystem(_discoveryCatalog, eventArgs.NewOption.Id);
            // Every catalog item outside the newly selected system is treated as removed. The
            // removal args carry no children, so each item is removed only because it appears in
            // this list itself.
            var contentsToRemove = _discoveryCatalog.Hardware.Where(c => !contentsToAdd.Contains(c));
            SynchronizeDiagramWithEvents(
                contentsToAdd.Select(content => new HardwareAddedEventArgs(content)),
                Enumerable.Empty<HardwareModifiedEventArgs>(),
                Enumerable.Empty<HardwareReparentedEventArgs>(),
                contentsToRemove.Select(content => new HardwareRemovedEventArgs(content, null, null, Enumerable.Empty<ISystemModelContent>())));
        }

        private void SynchronizeDiagramWithEvents(
            IEnumerable<HardwareAddedEventArgs> additions,
            IEnumerable<HardwareModifiedEventArgs> modifications,
            IEnumerable<HardwareReparentedEventArgs> ownerChanges,
            IEnumerable<HardwareRemovedEventArgs> removals)
        {
            // The whole synchronization runs as one top-level non-user transaction.
            // AddPlaceDiscoveredContentsTag relies on this when it reads the active composite
            // transaction.
            _diagramFacade.TransactionManager.TransactTopLevel("Synchronizing diagram with discovery catalog", TransactionPurpose.NonUser, () =>
            {
                foreach (var hardwareAdded in additions)
                {
                    ProcessHardwareAddition(hardwareAdded);
                }

                foreach (var hardwareModified in modifications)
                {
                    ProcessHardwareModification(hardwareModified);
                }

                bool matchesChanged;
                using (_cache.BeginBatchChanges(MatchChangeSource.HardwareChange))
                {
                    // Removals run before additions. Channel connection and symbol copying run
                    // after additions because both look up diagram matches that the additions
                    // create.
                    RemoveDiagramContentsForRemovedHardware(removals);
                    AddDiagramContentsForAddedHardware();
                    ReparentDiagramContentsForReparentedHardware(ownerChanges);
                    ConnectDiagramContentsForAddedChannels();
                    CopyChangedSymbolsForModifiedHardware();
                    // This is read before the batch is disposed, while the batch's pending match
                    // changes are still visible.
                    matchesChanged = _cache.HasMatchChanges;
                }

                _observer.OnHardwareMatchStateUpdated(
                    MatchedHardwareUpdateSources.DiscoveryChange,
                    matchesChanged);

                _observer.OnMatchedDiscoveryContentSymbolChanged();
            });
        }
        
        private void RemoveDiagramContentsForRemovedHardware(IEnumerable<HardwareRemovedEventArgs> args)
        {
            foreach (var discoveryContent in args
                .Where(r => r.Hardware is IProcess)
                .SelectMany(r => EnumerableHelper.Prepend(r.RemovedChildren, r.Hardware)))
            {
                var diagramContent = GetMatchInDiagramOrDefault(discoveryContent);
                // Content that was never added to the diagram has no match and is skipped.
                if (diagramContent != null) // it is possible the removed content was never added to the diagram
                {
                    RemoveContentIfRooted(diagramContent);

                    // No need to raise matched catalog changed, since we just remove all cached data in the
                    // same transaction.
                    _cache.BreakMatch(discoveryContent, diagramContent, HardwareMatchType.Exact);
                }
            }
            
            // Channels aren't owned by other entities in the resource model, so we can't rely on the
            // RemovedChildren to take care of removing the channels from the diagram. Instead, just look up
            // by address, which we would have needed to do anyway for reparented content.
            foreach (var discoveryContent in args.Select(r => r.Hardware).OfType<IChannel>())
            {
                // Channels are found among diagram roots by kind and discovery address, not
                // through the match cache.
                var diagramContent = GetDiagramRootWithMatchingAddress(discoveryContent);
                RemoveContentIfRooted(diagramContent);
            }
        }

        private void RemoveContentIfRooted(ISystemModelContent diagramContent)
        {
            if (diagramContent != null && diagramContent.IsRooted())
            {
                _diagramFacade.RemoveContent(diagramContent);
            }
        }

        private void AddDiagramContentsForAddedHardware()
        {
            // By processing hardware in order from parents->children, we can count on
            // the parent hardware being matched before we attempt to process the child (see bugs 744291, 716842)
            foreach (var discoveryContent in _addedHardware.OrderByDependencies(x => x.AncestorProcesses))
            {
                var diagramContent = GetMatchInDiagramOrDefault(discoveryContent);

                if (diagramContent == null)
                {
                    // Content with no parent is copied at the diagram root. A child whose parent
                    // has no diagram match is not copied and is not matched.
                    var parent = GetMatchInDiagramOrDefault(discoveryContent.Parent) as IProcess;
                    if (discoveryContent.Parent == null || parent != null)
                    {
                        diagramContent = _diagramFacade.CopyContent(discoveryContent, parent).FirstOrDefault();
                        AddPlaceDiscoveredContentsTag(discoveryContent, diagramContent);
                    }
                }
                else if (!AncestorWasAddedInCurrentUpdate(discoveryContent))
                {
                    EnqueueFullSymbolCopy(discoveryContent);
                }

                // Only content that is in the diagram tree is matched. A skipped child therefore
                // stays unmatched.
                if (diagramContent.IsRooted())
                {
                    _cache.MakeMatch(discoveryContent, diagramContent, HardwareMatchType.Exact);
                }
            }

            // Cleared so the next batch starts with no pending additions.
            _addedHardware.Clear();
        }

        private bool AncestorWasAddedInCurrentUpdate(IProcess discoveryContent)
        {
            // The content itself is excluded, so only true ancestors in the pending additions
            // count.
            return _addedHardware
                .Where(x => x != discoveryContent)
                .Any(x => discoveryContent.AncestorProcesses.Contains(x));
        }

        /// <summary>
        /// We want to add a tag placing the discovery contents so that it gets a likely location, but we don't
        /// want the tag to exist across multiple deployments. As a result, we look for a tag between the last top-level transaction.
        /// and add a new one to the active transaction if none is found.
        /// </summary>
        private void AddPlaceDiscoveredContentsTag(ISystemModelContent discoveryContent, ISystemModelContent diagramContent)
        {
            // We want to add a tag placing the discovery contents so that it gets a likely location, but we don't want
            // the tag to exist across multiple deployments. As a result, we look for a tag between the last top-level transaction.
            var transaction = _diagramFacade.TransactionManager.ActiveCompositeTransaction;
            // One tag is shared by every copy made in the same transaction.
            var tag = TagCollectionHelpers.GetFirstTag<PlaceDiscoveredContentsTag>(transaction);
            if (tag == null)
            {
                tag = new PlaceDiscoveredContentsTag();
                transaction.AddTag(tag);
            }

            // If the content already exists, we want to move it to the last location, since we are
            // restoring a persisted dependency.
            tag.DiscoveredToDiagramContents[discoveryContent] = diagramContent;
        }
        
        private void ReparentDiagramContentsForReparentedHardware(IEnumerable<HardwareReparentedEventArgs> reparentedHardware)
        {
            foreach (var discoveryContent in reparentedHardware
                .Select(h => h.Hardware))
            {
                var diagramContent = GetMatchInDiagramOrDefault(discoveryContent);
                if (diagramContent != null) // in case it was never added to the diagram
                {
                    var diagramParent = GetMatchInDiagramOrDefault(discoveryContent.Parent) as IProcess;
                    if (diagramParent == null)
                    {
                        continue;
                    }
                    // The new parent is searched for a child of the same kind with the same
                    // discovery address.
                    var matchingDiagramChild = GetMatchingDiagramChild(diagramParent, discoveryContent);
                    if (matchingDiagramChild == null)
                    {
                        // If no such child exists, the existing diagram content is moved under the
                        // new parent.
                        _diagramFacade.Reparent(diagramContent, diagramParent);    
                    }
                    else if (!ReferenceEquals(matchingDiagramChild, diagramContent))
                    {
                        // If such a child exists and is different content, the match moves to that
                        // child and the old content is removed. This leaves one diagram item per
                        // address.
                        _cache.BreakMatch(discoveryContent, diagramContent, HardwareMatchType.Exact);
                        _cache.MakeMatch(discoveryContent, matchingDiagramChild, HardwareMatchType.Exact);
                        RemoveContentIfRooted(diagramContent);
                    }
                }
            }
        }

        /// <summary>
        /// Gets a content that represents the hardware as represented in the diagram.
        /// </summary>
        private ISystemModelContent GetMatchingDiagramChild(IProcess diagramParent, ISystemModelContent discoveryChild)
        {
            // Subprocesses are filtered by kind first, then matched by discovery address.
            return diagramParent.Subprocesses
                .OfKind(discoveryChild.Kind.Name)
                .FirstOrDefault(x => HasMatchingDiscoveryAddress(x, discoveryChild));
        }

        private ISystemModelContent GetDiagramRootWithMatchingAddress(ISystemModelContent discoveryChild)
        {
            return _diagramFacade.RootTree.Roots
                .OfKind(discoveryChild.Kind.Name)
                .FirstOrDefault(x => HasMatchingDiscoveryAddress(x, discoveryChild));
        }

        private static bool HasMatchingDiscoveryAddress(ISystemModelContent a, ISystemModelContent b)
        {
            return a.TryGetValue(DiscoverySymbols.DiscoveryAddress, out DiscoveryAddress aAddress) &&
                   b.TryGetValue(DiscoverySymbols.DiscoveryAddress, out DiscoveryAddress bAddress) &&
                   DiscoverySymbols.DiscoveryAddress.EqualityComparer.Equals(aAddress, bAddress);
        }

        private void ConnectDiagramContentsForAddedChannels()
        {
            // After the diagram content has been added, we can connect it by locating contents it should point to.
            foreach (var channel in _addedChannels)
            {
                var name = channel.GetCatalogItemName();
                var diagramContents = channel.Endpoints
                    .Select(GetMatchInDiagramOrDefault)
                    .WhereNotNull();
                var connectionPorts = diagramContents.Cast<IPort>().ToArray();
                
                // Remove the auto-generated channel since we aren't going to do anything with it,
                // and the channel name has to be unique
                var generatedChannel = connectionPorts.Select(ep => ep.Channel).WhereNotNull().FirstOrDefault();
                RemoveContentIfRooted(generatedChannel);

                // If there are more than one endpoint connected to the same channel, it will already be connected.
                // Only create a channel if we are connecting at least two different ports together
                if (connectionPorts.Length > 1)
                {
                    var newChannel = _diagramFacade.CreateRootChannel(name, connectionPorts);

                    // The discovery address is copied so GetDiagramRootWithMatchingAddress can
                    // find this channel when the hardware channel is removed.
                    CopyDiscoveryAddress(channel, newChannel);
                }
            }

            _addedChannels.Clear();
        }

        private void CopyDiscoveryAddress(IChannel discoveredChannel, IChannel diagramChannel)
        {
            var discoveryAddress = discoveredChannel.GetValue(DiscoverySymbols.DiscoveryAddress);
            _diagramFacade.SetValue(diagramChannel, DiscoverySymbols.DiscoveryAddress, discoveryAddress);
        }

        private void CopyChangedSymbolsForModifiedHardware()
        {
            foreach (var modification in _modifiedHardware)
            {
                var diagramContent = GetMatchInDiagramOrDefault(modification.Hardware);
                if (diagramContent.IsRooted())
                {
                    // Thanks to Fuse, we might be dealing with symbols that have been changed since the initial copy.
                    // As a result, make sure that the symbol even exists before updating it.
                    foreach (var symbol in modification.ChangedOrAddedSymbols.ToSafeEnumerable())
                    {
                        // Symbols the hardware no longer holds are skipped rather than written.
                        if (modification.Hardware.TryGetValueUnsafe(symbol, out object value))
                        {
                            _diagramFacade.SetValueUnsafe(diagramContent, symbol, value);
                        }
                    }

                    foreach (var symbol in modification.ClearedSymbols.ToSafeEnumerable())
                    {
                        // Cleared symbols fall back to the catalog value on the diagram content.
                        _diagramFacade.ResetToCatalogValue(diagramContent, symbol);
                    }
                }
            }

            // Cleared so modifications are applied only once.
            _modifiedHardware.Clear();
        }

        /// <summary>
        /// Returns the IDiagramContent that matches with the requested content. Returns null if not match is found.
        /// </summary>
        private ISystemModelContent GetMatchInDiagramOrDefault(ISystemModelContent discoveryContent)
        {
            if (discoveryContent == null)
            {
                return null;
            }

            var matches = _cache.GetMatchingSystemDiagramContents<ISystemModelContent>(discoveryContent,
                HardwareMatchStates.PartiallyOrExactlyMatched).ToArray();
            // At most one diagram content is expected per discovery content. The first match is
            // used.
            Log.Assert(3197837387, matches.HasFewerThan(2), "Multiple diagram contents matched the specified discovery content.");
            var match = matches.FirstOrDefault();
            return match;
        }
        
        private bool EventMatchesSystemFilter(HardwareEventArgs hardwareEventArgs)
        {
            // With remote system discovery turned off, every event passes the filter.
            if (!NationalInstruments.SourceModel.SystemDiagramFeatureToggles.IsRemoteSystemDiscoveryEnabled)
            {
                return true;
            }
            // The system id is taken from the content or its nearest ancestor that has one.
            var discoveredSystemId = hardwareEventArgs.Hardware.GetPersistentSystemIdForContentOrAncestor();
            return _filterManager.IsSystemSelected(discoveredSystemId);
        }
    }
}
