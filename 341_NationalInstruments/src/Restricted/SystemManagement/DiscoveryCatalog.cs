/*
 * Keeps the shared, lock-guarded registry of hardware found by discovery. Each item lives in a
 * system facade built over the catalog's own superimposition container. Creation, reparenting,
 * symbol writes and removal change the facade and two indexes together: a lazily sorted hardware
 * list and an address map. Each change also queues a notification. The queued actions run only
 * when the outermost batch from BeginBatchChanges is disposed; they run outside the lock, followed
 * by one batch-completed event that lists the events raised. Placement copies root-level,
 * unrestricted discovered items into another facade and records which copy came from which item in
 * the active transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemManagement
{
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(IDiscoveryCatalog))]
    [NoTwoStageConstruction]
    internal sealed class DiscoveryCatalog : Element, IDiscoveryCatalog, IDiscoveredHardwareCollection,
        ISystemModelContentUpdateDeployer, ISystemModelFacadeProvider<ISystemFacade>, IHostContainer
    {
        /// <summary>
        /// Guards the facade writes, both hardware indexes, the action queue and the per-batch
        /// dedup sets. Monitor locks are reentrant, so public methods that lock can call each other
        /// on the same thread.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Shared fallback returned by GetSymbolsForMatching to every caller, so it must not be
        /// modified.
        /// </summary>
        private static readonly HashSet<DynamicPropertySymbol> _emptySymbolSet = new HashSet<DynamicPropertySymbol>();
        /// <summary>
        /// Sorted by DiscoveredHardwareComparer. Content joins it only when its discovery address
        /// is set.
        /// </summary>
        private LazySortedList<ISystemModelContent> _hardware;
        /// <summary>
        /// One entry per discovery address, kept in step with _hardware. The uniqueness checks read
        /// this map.
        /// </summary>
        private IDictionary<DiscoveryAddress, ISystemModelContent> _hardwareByAddress =
            new Dictionary<DiscoveryAddress, ISystemModelContent>();

        private ICompositionHost _host;
        private OwnerComponentCollection _components;
        /// <summary>
        /// Depth of nested BeginBatchChanges calls. Queued events run only when it drops back to
        /// zero.
        /// </summary>
        private int _nestedBatchChanges;
        /// <summary>
        /// Notifications waiting for the end of the outermost batch. Nothing here runs if no batch
        /// is ever closed.
        /// </summary>
        private readonly Queue<Action> _actionsQueue = new Queue<Action>();
        /// <summary>
        /// Content that already has an added event queued in this batch. It stops duplicate added
        /// events and suppresses modified events for that content.
        /// </summary>
        private readonly HashSet<ISystemModelContent> _newlyAddedContent = new HashSet<ISystemModelContent>();
        /// <summary>
        /// Holds one modified-event args per content per batch, so later symbol changes are
        /// appended to the same queued event.
        /// </summary>
        private readonly Dictionary<ISystemModelContent, HardwareModifiedEventArgs> _modifiedEvents =
            new Dictionary<ISystemModelContent, HardwareModifiedEventArgs>();

        /// <summary>
        /// The facade is built on first use over the superimposition container registered in the
        /// constructor.
        /// </summary>
        private Lazy<ISystemFacade> _systemFacade;

        [ImportingConstructor]
        public DiscoveryCatalog(ICurator curator)
        {
            _host = curator.Host;
            var superimpositionContainer = new NationalInstruments.SystemModel.Envoys.EnvoySuperimpositionContainer();
            // The container becomes a component of this element before the lazy facade that wraps
            // it is created.
            AddComponent(superimpositionContainer);

            _systemFacade = new Lazy<ISystemFacade>(() => new NationalInstruments.SourceModel.SystemFacade(superimpositionContainer, curator));
            _hardware = new LazySortedList<ISystemModelContent>(new DiscoveredHardwareComparer());
        }

        public override IEnumerable<Element> Components
        {
            // Created on first access and cached. Later calls return the same collection.
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        public override ElementState State => ElementState.Dirtyable | ElementState.Marshallable;

        public ICompositionHost Host => _host;

        public ITree RootTree => SystemFacade.RootTree;

        private ISystemFacade SystemFacade => _systemFacade.Value;

        public bool IsDiscoveredContent(ISystemModelContent content)
        {
            // Answers under the model read lock. The cast requires the content to be an Element;
            // any other type makes the cast throw.
            using (AcquireModelReadLock())
            {
                return IsAncestorOf((Element)content);
            }
        }

        /// <summary>
        /// Changes nothing in the catalog itself. It builds a Modify descriptor for one symbol
        /// value and hands it to the shared deployment manager, together with the content's
        /// dependencies.
        /// </summary>
        public async Task<ResourceChangeDeploymentResult> DeploySymbolValueUpdateAsync<T>(ISystemModelContent content,
            DynamicPropertySymbol<T> symbol, T value)
        {
            var deploymentManager = Host.GetSharedExportedValue<IDeploymentManager>();

            var descriptor = ResourceChangeDescriptor
                .CreateBuilder()
                .WithMode(ResourceChangeMode.Modify)
                .WithContent(content)
                .WithSymbolValueChange(symbol, value)
                .Build();

            // The target system is derived from the descriptor's content, which is the content
            // passed in.
            var systemId = DiscoveryUtilities.GetPersistentSystemIdForContent(descriptor.Content);
            var prepareResult = await deploymentManager.DeployResourceChangesAsync(systemId, descriptor,
                ResourceDependencyMode.IncludeDependencies);

            return prepareResult;

        }

        internal IChannel CreateChannel(string channelName, DiscoveryAddress address, XName catalogItemXName,
            IEnumerable<IPort> endpoints)
        {
            lock (_lock)
            {
                // The channel is made at the root of the facade tree. Setting its address
                // afterwards is what adds it to both indexes and queues its added event.
                using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
                {
                    var channel = SystemFacade.CreateRootChannel(catalogItemXName, endpoints);
                    this.SetSymbolValue(channel, DiscoverySymbols.DiscoveryAddress, address);
                    return channel;
                }
            }
        }

        internal IProcess CreateDiscoveredProcess(ITree catalogItem, DiscoveryAddress address, IProcess parent,
            string hardwareAlias, string serialNumber)
        {
            lock (_lock)
            {
                // Checked before instantiation, so no process is created for an address that is
                // already registered.
                ThrowIfAddressIsNotUnique(address);
                using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
                {
                    // This queues an added event already. The address set below queues it again,
                    // but _newlyAddedContent lets only the first through.
                    var result = CreateDiscoveredProcessCore(catalogItem, parent);

                    hardwareAlias = hardwareAlias ?? string.Empty;
                    // Sorting is skipped because the process is not in the hardware list yet. It
                    // is inserted when its address is set below. A null alias is stored as an
                    // empty string.
                    SetSymbolValueUnsafe(result, DiscoverySymbols.HardwareAlias, hardwareAlias, false);
                    // A serial number is stored only when one is supplied. A null or empty value
                    // leaves the symbol unset.
                    if (!string.IsNullOrEmpty(serialNumber))
                    {
                        this.SetSymbolValue(result, DiscoverySymbols.SerialNumber, serialNumber);
                    }

                    this.SetSymbolValue(result, DiscoverySymbols.DiscoveryAddress, address);

                    return result;
                }
            }
        }

        private void ThrowIfAddressIsNotUnique(DiscoveryAddress address)
        {
            if (_hardwareByAddress.ContainsKey(address))
            {
                throw new ArgumentException($"An item with the address {address} already exists.",
                    nameof(address));
            }
        }

        /// <summary>
        /// Shared by processes and subprocesses. Subprocesses get an added event here but no
        /// address, so they never enter the hardware indexes.
        /// </summary>
        private IProcess CreateDiscoveredProcessCore(ITree catalogItem, IProcess parent)
        {
            var result = SystemFacade.Instantiate(catalogItem, parent);
            EnqueueAddedEvent(result);
            return result;
        }

        internal IProcess CreateDiscoveredSubprocess(ITree catalogItem, IProcess parent)
        {
            lock (_lock)
            {
                using (NullRecruiter.Current.SwitchToScratchIdentifierDictionary())
                {
                    return CreateDiscoveredProcessCore(catalogItem, parent);
                }
            }
        }

        internal void ReparentProcess(IProcess parent, ISystemModelContent child)
        {
            lock (_lock)
            {
                // The old parent is read before the move, because the queued event needs both
                // parents.
                var oldParent = child.Parent;
                SystemFacade.Reparent(child, parent);
                EnqueueReparentedEvent(child, oldParent, parent);
                // The list is not re-sorted here. The next read of Hardware sorts it again.
                _hardware.MarkAsUnsorted();
            }
        }

        public void SetSymbolValue<T>(ISystemModelContent discoveryContent, DynamicPropertySymbol<T> symbol, T value)
        {
            lock (_lock)
            {
                SetSymbolValueUnsafe(discoveryContent, symbol, value);
            }
        }

        /// <summary>
        /// Despite the name, this overload also takes _lock. It always lets alias and controller
        /// changes invalidate the sort order.
        /// </summary>
        public void SetSymbolValueUnsafe(ISystemModelContent discoveryContent, DynamicPropertySymbol symbol,
            object value)
        {
            lock (_lock)
            {
                SetSymbolValueUnsafe(discoveryContent, symbol, value, true);
            }
        }

        /// <summary>
        /// Callers must hold _lock. A discovery address may be set once per content; any other
        /// symbol may change freely.
        /// </summary>
        private void SetSymbolValueUnsafe(ISystemModelContent discoveryContent, DynamicPropertySymbol symbol,
            object value, bool shouldSortHardwareList)
        {
            // An existing value of the same symbol decides the path. Example: writing alias "A"
            // over "A" returns early with no facade write and no event; writing "B" over "A"
            // queues a Replace update.
            var symbolExistedBefore = discoveryContent.TryGetValueUnsafe<object>(symbol, out var existingValue);
            var symbolIsDiscoveryAddress = symbol == DiscoverySymbols.DiscoveryAddress;
            if (symbolExistedBefore)
            {
                if (symbolIsDiscoveryAddress)
                {
                    throw new InvalidOperationException("The discovery address cannot be changed.");
                }
                else
                {
                    var equals = symbol.EqualityComparer.Equals(value, existingValue);
                    if (equals)
                    {
                        return;
                    }
                }
            }

            // The uniqueness check runs before the value is written, so a duplicate address throws
            // before the facade holds it.
            if (symbolIsDiscoveryAddress)
            {
                ThrowIfAddressIsNotUnique((DiscoveryAddress)value);
            }
            // Only a first write of the discovery address reaches this branch, because a second
            // write threw above.
            SystemFacade.SetValueUnsafe(discoveryContent, symbol, value);
            if (symbolIsDiscoveryAddress)
            {
                var discoveryAddress = (DiscoveryAddress)value;

                // The content enters the list through LazySortedList.Add, which inserts in place
                // if the list is currently sorted. It is queued as added rather than modified.
                _hardware.Add(discoveryContent);
                this._hardwareByAddress[discoveryAddress] = discoveryContent;
                EnqueueAddedEvent(discoveryContent);
            }
            else
            {
                // Only these two symbols invalidate the order, as checked by
                // DoesSymbolAffectHardwareListSortOrder. Other symbols leave the cached sort in
                // place.
                if (shouldSortHardwareList && DoesSymbolAffectHardwareListSortOrder(symbol))
                {
                    _hardware.MarkAsUnsorted();
                }
                EnqueueModifiedEvent(discoveryContent, symbol, existingValue, value, symbolExistedBefore);
            }
        }

        private bool DoesSymbolAffectHardwareListSortOrder(DynamicPropertySymbol symbol)
        {
            return symbol == DiscoverySymbols.IsSystemController || symbol == DiscoverySymbols.HardwareAlias;
        }

        public ISystemModelContent FindDiscoveredContent(DiscoveryAddress address)
        {
            lock (_lock)
            {
                // Returns null when no content holds the address.
                _hardwareByAddress.TryGetValue(address, out var result);
                return result;
            }
        }

        public IEnumerable<ISystemModelContent> PlaceDiscoveredContents(
            IEnumerable<ISystemModelContent> discoveredContents, IFacade facadeManager)
        {
            return PlaceDiscoveredContents(discoveredContents, facadeManager, false);
        }

        public IEnumerable<ISystemModelContent> PlaceDiscoveredContents(IEnumerable<ISystemModelContent> discoveredContents,
            IFacade facadeManager, bool copyAllSymbols)
        {
            // The UI-thread check comes before any filtering or locking. Calls from other threads
            // throw without copying anything.
            if (!_host.Dispatcher.CheckAccess())
            {
                throw new InvalidOperationException("This method can only be called from the UI thread.");
            }
            // Ordering on a bool puts non-channels (false) before channels (true). OrderBy is
            // stable, so the caller's order is kept inside each group.
            var discoveredContentsToCopy = discoveredContents
                .Where(ShouldPlaceDiscoveredContent)
                .OrderBy(x => x is IChannel) //we want to copy all the channels last
                .ToArray();

            if (discoveredContentsToCopy.Length == 0)
                return Enumerable.Empty<ISystemModelContent>();

            ISystemModelContent[] copiedContent;
            lock (_lock)
            {
                // Every item must belong to this catalog's facade tree. One item from another tree
                // fails the whole call before any copy is made.
                if (discoveredContentsToCopy.Any(x => SystemFacade.RootTree != x.GetTree()))
                    throw new InvalidOperationException("Supplied discovered process must be under a superimposition map created during discovery.");

                // A null builder asks CopyContents to copy every symbol. Otherwise each item
                // copies only the symbols its match comparer names.
                var symbolSetBuilder = copyAllSymbols ? null : (Func<ISystemModelContent, ISet<DynamicPropertySymbol>>)(this.GetSymbolsForMatching);

                copiedContent = facadeManager.CopyContents(discoveredContentsToCopy, symbolSetBuilder).ToArray();

                var placementTransaction = facadeManager.TransactionManager.ActiveCompositeTransaction;

                // One tag is kept per composite transaction. Repeated placements in the same
                // transaction add to the existing mapping.
                var tag = TagCollectionHelpers.GetFirstTag<PlaceDiscoveredContentsTag>(placementTransaction);
                if (tag == null)
                {
                    tag = new PlaceDiscoveredContentsTag();
                    placementTransaction.AddTag(tag);
                }

                // Pairs input i with copy i. This relies on CopyContents returning one copy per
                // input, in input order.
                for (int i = 0; i < discoveredContentsToCopy.Length; i++)
                {
                    tag.DiscoveredToDiagramContents[discoveredContentsToCopy[i]] = copiedContent[i];
                }
            }

            return copiedContent;
        }

        private ISet<DynamicPropertySymbol> GetSymbolsForMatching(ISystemModelContent content)
        {
            // Uses the first IHardwareMatchComparer service of the content. With no comparer, or a
            // null result, the empty shared set is used, so no symbols are copied.
            return
                content.QueryService<IHardwareMatchComparer>().FirstOrDefault()
                    ?.GetRelevantSymbolsForMatching(content) ?? _emptySymbolSet;
        }

        private bool ShouldPlaceDiscoveredContent(ISystemModelContent content)
        {
            var channel = content as IChannel;

            // Skip root-level content filter if it's not root-level
            if (content == null || content.Parent != null)
            {
                return false;
            }

            // A channel is placed only if more than one of its endpoints sits under an
            // unrestricted top-level process, the last of SelfAndAncestorProcesses. Example: three
            // endpoints with one restricted leaves two, so it is placed; two endpoints with one
            // restricted leaves one, so it is skipped.
            if (channel != null)
            {
                // All endpoints being filtered: no reason to show it
                return channel.Endpoints
                    .Where(x => CatalogItemIsNotRestricted(x.Process.SelfAndAncestorProcesses.Last()))
                    .HasMoreThan(1);
            }
            else
            {
                return CatalogItemIsNotRestricted(content);
            }
        }

        private bool CatalogItemIsNotRestricted(ISystemModelContent discoveryContent)
        {
            var catalogItemName = discoveryContent.GetCatalogItemName();
            // Restriction is read from the catalog metadata of the content's catalog item.
            var metadata = SystemFacade.Catalog.GetMetadata(catalogItemName);
            return metadata.AccessModifier != CatalogAccessModifier.Restricted;
        }

        public bool RemoveContent(ISystemModelContent discoveryContent,
            out IEnumerable<ISystemModelContent> removedChildren)
        {
            // Unrooted content is a no-op that returns false. Rooted content without an address is
            // a caller error and throws.
            if (!discoveryContent.IsRooted())
            {
                removedChildren = Enumerable.Empty<ISystemModelContent>();
                return false;
            }

            if (!discoveryContent.IsValueSet(DiscoverySymbols.DiscoveryAddress))
            {
                throw new ArgumentException("The discovery content must have a discovery address.",
                    nameof(discoveryContent));
            }

            lock (_lock)
            {
                // ToList collects the subtree's addressed items and their addresses now, before
                // the facade removes the content.
                var discoveryContentList = discoveryContent
                    .SelfAndDescendantContent.Where(x =>
                        x.IsValueSet(DiscoverySymbols.DiscoveryAddress))
                    .ToList();
                var addresses = discoveryContentList.Select(x => x.GetValue(DiscoverySymbols.DiscoveryAddress))
                    .ToList();

                var parentProcess = discoveryContent.Parent;
                var removed = SystemFacade.RemoveContent(discoveryContent);
                if (removed)
                {
                    // Skip(1) drops the first item of the self-and-descendants list, leaving only
                    // descendants in removedChildren.
                    removedChildren = discoveryContentList.Skip(1);
                    RemoveFromHardwareCollections(addresses);
                }
                else
                {
                    // When the facade keeps the content, it stays but loses its discovery
                    // identity. Only its own address leaves the indexes, and its descendants keep
                    // theirs.
                    SystemFacade.ResetToCatalogValue(discoveryContent, DiscoverySymbols.DiscoveryAddress);
                    removedChildren = Enumerable.Empty<ISystemModelContent>();
                    RemoveFromHardwareCollections(addresses.Take(1));
                }

                // Queued on both paths. The parent was captured before removal.
                EnqueueRemovedEvent(discoveryContent, parentProcess, removedChildren);

                return removed;
            }
        }

        private void RemoveFromHardwareCollections(IEnumerable<DiscoveryAddress> addresses)
        {
            foreach (var address in addresses)
            {
                // Addresses that are not registered are skipped. Each found entry leaves both
                // indexes together.
                if (_hardwareByAddress.TryGetValue(address, out var hardware))
                {
                    _hardware.Remove(hardware);
                    _hardwareByAddress.Remove(address);
                }
            }
        }

        /// <summary>
        /// For use only in discovery, where it's particularly important to remove nested contents.
        /// </summary>
        public IEnumerable<ISystemModelContent> DisconnectAndRemoveContent(ISystemModelContent discoveryContent)
        {
            var systemModelContents = new List<ISystemModelContent>();
            var connectedChildPorts = discoveryContent.GetDescendantConnectedPorts();
            
            // Each connected port under the content is cut first. A channel with two or fewer
            // endpoints keeps at most one after the cut, so DisconnectPort does not re-create it;
            // it is reported here as removed too.
            foreach (var port in connectedChildPorts)
            {
                var port1 = port;
                var childChannel = port1.Channel;
                if (childChannel.Endpoints.Count() <= 2)
                {
                    systemModelContents.Add(childChannel);
                }
                DisconnectPort(port1);
            }

            // When the root removal fails, the result is empty, even though ports were already
            // disconnected above.
            if (RemoveContent(discoveryContent, out IEnumerable<ISystemModelContent> removedChildren))
            {
                return discoveryContent.ToEnumerable().Concat(removedChildren).Concat(systemModelContents);
            }
            else
            {
                return Enumerable.Empty<ISystemModelContent>();
            }
        }

        public bool DisconnectPort(IPort port)
        {
            // A port with no channel is a no-op that returns false.
            if (port.Channel == null)
                return false;

            // The remaining endpoints are captured before the channel is removed. Example: a
            // channel joining ports A, B and C loses C and is re-created joining A and B; a
            // channel joining A and C is dropped.
            var endpoints = port.Channel.Endpoints.Where(x => x != port).ToArray();
            var removeChannel = endpoints.Length > 1;
            // The old address is reused. RemoveContent frees it from _hardwareByAddress first, so
            // the uniqueness check passes when the channel is re-created.
            var discoveryAddress = DiscoveryUtilities.GetDiscoveryAddress(port.Channel);
            var channelName = removeChannel ? port.Channel.GetCatalogItemName() : null;

            // Removal and re-creation each take _lock separately, not as one locked step.
            RemoveContent(port.Channel, out IEnumerable<ISystemModelContent> _); //remove channel

            if (removeChannel)
            {
                //re-add channel with other connections
                CreateChannel(null, discoveryAddress, channelName, endpoints);
            }

            return true;
        }

        public IDisposable BeginBatchChanges()
        {
            // Interlocked keeps the depth correct when batches begin and end on different threads.
            // Example: two nested batches raise it to 2; the first dispose drops it to 1 and runs
            // nothing; the second drops it to 0 and runs the queue.
            Interlocked.Increment(ref _nestedBatchChanges);
            return new DisposeAction(EndBatchChanges);
        }

        private void EndBatchChanges()
        {
            if (Interlocked.Decrement(ref _nestedBatchChanges) == 0)
            {
                ExecuteBatchEvents();
            }
        }

        private void ExecuteBatchEvents()
        {
            // These sets only deduplicate within one batch, so they are cleared before the queued
            // actions run. Content added in the next batch then gets fresh added events and its
            // own modified events.
            // The queue is copied and cleared before any handler runs, so a handler that enqueues
            // more work leaves it for the next batch instead of changing the queue while it is
            // being walked.
            Action[] eventsToRun;
            lock (_lock)
            {
                _newlyAddedContent.Clear();
                _modifiedEvents.Clear();
                eventsToRun = _actionsQueue.ToArray();
                _actionsQueue.Clear();
            }
            // An empty queue raises no batch-completed event.
            if (eventsToRun.Length == 0)
            {
                return;
            }

            // Handlers run outside _lock, so they can call back into the catalog; what they queue
            // waits for a later batch.
            foreach (var action in eventsToRun)
            {
                action();
            }
            OnBatchUpdatesCompleted();
        }

        /// <summary>
        /// Event raised when a discovery content is modified in the catalog
        /// </summary>
        public event EventHandler<HardwareModifiedEventArgs> HardwareModified;

        /// <summary>
        /// Event raised when a new discovery content is added to catalog.
        /// </summary>
        public event EventHandler<HardwareAddedEventArgs> HardwareAdded;

        /// <summary>
        /// Event raised when a discovery content is removed from the catalog
        /// </summary>
        public event EventHandler<HardwareRemovedEventArgs> HardwareRemoved;

        public event EventHandler<HardwareReparentedEventArgs> HardwareReparented;

        /// <summary>
        /// Event raised when a batch update has been completed
        /// </summary>
        public event EventHandler<BatchHardwareUpdateEventArgs> BatchHardwareUpdatesCompleted;

        /// <summary>
        /// The hardware events raised in the batch being run, handed on with its completion.
        /// </summary>
        private readonly List<HardwareEventArgs> _batchUpdates = new List<HardwareEventArgs>();

        /// <summary>
        /// An added event is dropped if the content is no longer rooted when the batch runs, for
        /// example when it was removed later in the same batch.
        /// </summary>
        private void OnDiscoveryContentAdded(HardwareAddedEventArgs eventArgs)
        {
            if (eventArgs.Hardware.IsRooted())
            {
                _batchUpdates.Add(eventArgs);
                HardwareAdded?.Invoke(this, eventArgs);
            }
        }

        /// <summary>
        /// The same rooted check applies, so changes to content removed before the batch runs are
        /// not reported.
        /// </summary>
        private void OnDiscoveryContentModified(HardwareModifiedEventArgs eventArgs)
        {
            if (eventArgs.Hardware.IsRooted())
            {
                _batchUpdates.Add(eventArgs);
                HardwareModified?.Invoke(this, eventArgs);
            }
        }

        /// <summary>
        /// Removal and reparent events are raised without a rooted check.
        /// </summary>
        private void OnDiscoveryContentRemoved(HardwareRemovedEventArgs eventArgs)
        {
            _batchUpdates.Add(eventArgs);
            HardwareRemoved?.Invoke(this, eventArgs);
        }

        private void OnDiscoveryContentReparented(HardwareReparentedEventArgs eventArgs)
        {
            _batchUpdates.Add(eventArgs);
            HardwareReparented?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// Copied and cleared before raising, so handlers get a fixed array. The list is empty for
        /// the next batch.
        /// </summary>
        private void OnBatchUpdatesCompleted()
        {
            var updates = _batchUpdates.ToArray();
            _batchUpdates.Clear();
            BatchHardwareUpdatesCompleted?.Invoke(this, new BatchHardwareUpdateEventArgs(updates));
        }

        private void EnqueueAddedEvent(ISystemModelContent discoveryContent)
        {
            // HashSet.Add returns false for content already queued in this batch, so each content
            // gets at most one added event per batch.
            if (_newlyAddedContent.Add(discoveryContent))
            {
                _actionsQueue.Enqueue(() => OnDiscoveryContentAdded(new HardwareAddedEventArgs(discoveryContent)));
            }
        }

        private void EnqueueRemovedEvent(ISystemModelContent discoveryContent,
            IProcess parentProcess,
            IEnumerable<ISystemModelContent> removedChildren)
        {
            // The catalog item name is read when the action runs, not when it is queued.
            _actionsQueue.Enqueue(
                () => OnDiscoveryContentRemoved(new HardwareRemovedEventArgs(discoveryContent,
                    discoveryContent.GetCatalogItemName(), parentProcess, removedChildren)));
        }

        private void EnqueueModifiedEvent(ISystemModelContent discoveryContent,
            DynamicPropertySymbol modifiedSymbol,
            object oldValue,
            object newValue,
            bool symbolExistedBefore)
        {
            // Content added in this batch already reports its initial values through the added
            // event, so no modified event is built for it.
            if (!_newlyAddedContent.Contains(discoveryContent))
            {
                if (!_modifiedEvents.TryGetValue(discoveryContent, out var eventArgs))
                {
                    eventArgs = new HardwareModifiedEventArgs(discoveryContent, new List<SymbolValueUpdate>(),
                        new List<SymbolValueUpdate>(), new List<SymbolValueUpdate>());
                    _modifiedEvents.Add(discoveryContent, eventArgs);
                    // The lambda captures the args instance. Symbol updates appended after
                    // queuing, but before the batch runs, still appear in the event.
                    _actionsQueue.Enqueue(() => OnDiscoveryContentModified(eventArgs));
                }

                // A value that already existed is reported as Replace with old and new values. A
                // first value is reported as Add with only the new value.
                if (symbolExistedBefore)
                {
                    ((ICollection<SymbolValueUpdate>)eventArgs.ChangedSymbols).Add(SymbolValueUpdate.CreateReplace(modifiedSymbol, oldValue, newValue));
                }
                else
                {
                    ((ICollection<SymbolValueUpdate>)eventArgs.AddedSymbols).Add(SymbolValueUpdate.CreateAdd(modifiedSymbol, newValue));
                }
            }
        }

        private void EnqueueReparentedEvent(ISystemModelContent discoveryContent,
            IProcess oldParent,
            IProcess newParent)
        {
            _actionsQueue.Enqueue(
                () => OnDiscoveryContentReparented(
                    new HardwareReparentedEventArgs(discoveryContent, oldParent, newParent)));
        }

        /// <summary>
        /// A copy of the sorted list is returned, taken under the lock.
        /// </summary>
        public IEnumerable<ISystemModelContent> Hardware
        {
            get
            {
                lock (_lock)
                {
                    // GetSorted exposes the internal list, so the ToList copy is taken while still
                    // under the lock.
                    return _hardware.GetSorted().ToList();
                }
            }
        }
        /// <summary>
        /// Exposes the lazily created facade through the provider interface only.
        /// </summary>
        ISystemFacade ISystemModelFacadeProvider<ISystemFacade>.SystemModelFacade => SystemFacade;
    }

    /// <summary>
    /// Lazily sorts a list of entries based on a comparer.
    /// Invalidates the sorted list whenever you call <see cref="MarkAsUnsorted"/>.
    /// </summary>
    internal class LazySortedList<T>
    {
        /// <summary>
        /// Order of the list whenever _isSorted is true.
        /// </summary>
        private readonly IComparer<T> _comparer;
        private readonly List<T> _list = new List<T>();
        /// <summary>
        /// False at start and after MarkAsUnsorted. Add keeps order only while it is true.
        /// </summary>
        private bool _isSorted;

        public LazySortedList(IComparer<T> comparer)
        {
            _comparer = comparer;
        }

        public IEnumerable<T> GetSorted()
        {
            // Sorts at most once per invalidation. Repeated reads without changes reuse the
            // existing order.
            if (!_isSorted)
            {
                _list.Sort(_comparer);
                _isSorted = true;
            }

            // Returns the live list, not a copy. Later Add or Remove calls change what a caller
            // enumerates.
            return _list;
        }

        /// <summary>
        /// Removing an item keeps the remaining items in order, so _isSorted is unchanged.
        /// </summary>
        public void Remove(T entry)
        {
            _list.Remove(entry);
        }

        public void Add(T entry)
        {
            if (_isSorted)
            {
                // BinarySearch returns a match index, or the bitwise complement of the insertion
                // point. Example: a match at 3 gives max(3, -4) = 3; a miss encoded as -5 gives
                // max(-5, 4) = 4. Either way the list stays sorted.
                var searchResult = _list.BinarySearch(entry, _comparer);
                var insertIndex = Math.Max(searchResult, ~searchResult);
                
                _list.Insert(insertIndex, entry);
            }
            else
            {
                // While unsorted, items are appended and ordered later by GetSorted.
                _list.Add(entry);
            }
        }

        public void MarkAsUnsorted()
        {
            _isSorted = false;
        }
    }
}
