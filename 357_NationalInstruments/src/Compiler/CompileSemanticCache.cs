/*
 * Keeps an in-memory graph of Node objects keyed by CompileSpecification, each holding a
 * SemanticCacheEntry with edges to its dependencies and dependers, plus a reverse caller map.
 * Reading an entry through the indexer loads its missing hierarchy from the database, computes
 * IsStale bottom-up, marks dependers HasStale and invalidates code callers. Invalidation requests
 * are queued in AggregatePendingInvalidation, moved onto nodes at most once per write-lock period
 * and applied when a hierarchy is read. Completed analysis, replaced results and changes to
 * pending dependency updates push staleness and IsTrusted changes up through callers, recursive
 * cycles included. Each state change is logged and sent to registered callbacks, and most members
 * require the semantic cache write lock.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This class contains the implementation of a cache for a particular service. It provides the access to each cache entry and
    /// has some methods like Clear. It also include the logic for computing IsStale and HasPendingDependencyUpdates.
    /// </summary>
    internal sealed class CompileSemanticCache : ISemanticCache
    {
        /// <summary>
        /// Owning service, which supplies the disposal state, the database and its lock, the shared
        /// lookup tables and the ISemanticCacheService view used through the SemanticCacheService
        /// property.
        /// </summary>
        private readonly CompiledCodeCacheService _containingCacheService;
        /// <summary>
        /// Default delegate for pending dependency updates; the HasPendingDependencyUpdates
        /// property uses it only while no override is set.
        /// </summary>
        private readonly HasPendingDependencyUpdatesFunction _hasPendingDependencyUpdates;
        /// <summary>
        /// Set by SetHasPendingDependencyUpdatesOverride; while non-null it takes precedence over
        /// the constructor delegate.
        /// </summary>
        private HasPendingDependencyUpdatesFunction _hasPendingDependencyUpdatesOverride;
        /// <summary>
        /// Default delegate for deferred export notifications; used only while the override below
        /// is null.
        /// </summary>
        private readonly IsIndefinitelyDeferringExportsChangedNotifications _isIndefinitelyDeferringExportsChangedNotifications;
        /// <summary>
        /// Set by SetIsIndefinitelyDeferringExportsChangedNotificationsOverride; while non-null it
        /// takes precedence over the constructor delegate.
        /// </summary>
        private IsIndefinitelyDeferringExportsChangedNotifications _isIndefinitelyDeferringExportsChangedNotificationsOverride;
        /// <summary>
        /// When true, each staleness update also writes the entry's staleness to the debug output.
        /// </summary>
        private readonly bool _dumpSemanticCacheState;
        /// <summary>
        /// Every Node ever created, including nodes that have no entry yet; lookups go through
        /// GetOrCreateNode so each specification maps to one node.
        /// </summary>
        private readonly Dictionary<CompileSpecification, Node> _cacheEntries = new Dictionary<CompileSpecification, Node>();
        /// <summary>
        /// Envoy names invalidated for reasons other than a definition load, or missing from the
        /// database; WasInvalidatedExcludingForModelLoad and the dirty-hierarchy calculation read
        /// this set, and RemoveEntryAndCallersFromInMemoryCache removes a name again.
        /// </summary>
        private readonly HashSet<CompilableEnvoyName> _nonModelLoadInvalidations = new HashSet<CompilableEnvoyName>();
        /// <summary>
        /// Reverse index from a callee to the specifications whose entries depend on it;
        /// UpdateLookupTables keeps it in step each time a Node.Entry is assigned.
        /// </summary>
        private readonly DfirDependencyCallerMap _callers = new DfirDependencyCallerMap();
        /// <summary>
        /// Memo of database lookups: a null value means the database was queried and had no entry,
        /// so a specification is read from the database at most once; OnEntrySaved overwrites it
        /// and removal forgets it.
        /// </summary>
        private readonly Dictionary<CompileSpecification, SemanticCacheEntry> _entriesInDatabase = new Dictionary<CompileSpecification, SemanticCacheEntry>();
        /// <summary>
        /// Callbacks told of a state change on any entry; the list is also the lock object for its
        /// own changes and notifications.
        /// </summary>
        private readonly List<SemanticCacheEntryStateChangedCallback> _anyEntryStateChangedCallbacks = new List<SemanticCacheEntryStateChangedCallback>();
        /// <summary>
        /// Callbacks keyed by envoy name, so every CompileSpecification sharing that name reaches
        /// them; the dictionary is its own lock object.
        /// </summary>
        private readonly Dictionary<CompilableEnvoyName, List<SemanticCacheEntryStateChangedCallback>> _singleEntryStateChangedCallbacks =
            new Dictionary<CompilableEnvoyName, List<SemanticCacheEntryStateChangedCallback>>();
        /// <summary>
        /// Cleared in Clear while locked on itself.
        /// </summary>
        private readonly Dictionary<CompileSpecification, SemanticAnalysisHistoryState> _semanticAnalysisHistoryStates =
            new Dictionary<CompileSpecification, SemanticAnalysisHistoryState>();
        /// <summary>
        /// Queue of invalidations requested between captures; they reach the nodes only through
        /// CapturePendingInvalidation.
        /// </summary>
        private readonly AggregatePendingInvalidation _aggregatePendingInvalidation = new AggregatePendingInvalidation();

        /// <summary>
        /// Only stores the service and the two delegates; no lookup tables or database are touched
        /// until an entry is read.
        /// </summary>
        internal CompileSemanticCache(CompiledCodeCacheService containingCacheService,
            HasPendingDependencyUpdatesFunction hasPendingDependencyUpdates,
            IsIndefinitelyDeferringExportsChangedNotifications isIndefinitelyDeferringExportsChangedNotifications)
        {
            _containingCacheService = containingCacheService;
            _hasPendingDependencyUpdates = hasPendingDependencyUpdates;
            _isIndefinitelyDeferringExportsChangedNotifications = isIndefinitelyDeferringExportsChangedNotifications;
        }

        /// <summary>
        /// Both accessors throw ObjectDisposedException after disposal and require the write lock;
        /// neither returns or accepts entries without going through a Node.
        /// </summary>
        public SemanticCacheEntry this[CompileSpecification key]
        {
            get
            {
                ThrowIfCacheOrCacheServiceIsDisposed();
                SemanticCacheService.VerifySemanticCacheWriteLockHeld();

                // A node is created even for a read so the hierarchy loader has a place to attach
                // the entry it builds.
                var node = GetOrCreateNode(key);

                // A node without an entry takes the full load path, which also applies pending
                // invalidation; a node that already has one only needs the pending invalidation
                // applied.
                if (!node.HasEntry)
                {
                    // Attempt to load the hierarchy. A concurrent request can still race here
                    // with another load so hold the database lock while loading.
                    lock (_containingCacheService.DatabaseLockObject)
                    {
                        // The write lock is already held; the database lock is taken in addition
                        // so database reads inside the load do not overlap other database users.
                        ReadCacheEntryHierarchyFromDatabase(node);
                    }
                }
                else
                {
                    // Applies invalidations recorded since the entry was last read, so the
                    // returned entry reflects them.
                    ProcessPendingInvalidationOnHierarchy(node);
                }

                // After a failed database read this is a placeholder built only from the revision
                // id, not null.
                return node.Entry;
            }

            set
            {
                ThrowIfCacheOrCacheServiceIsDisposed();
                SemanticCacheService.VerifySemanticCacheWriteLockHeld();

                var node = GetOrCreateNode(key);
                // Assigning through Node.Entry rebuilds the dependency and depender edges and the
                // caller map; staleness is not evaluated here.
                node.Entry = value;
            }
        }

        /// <summary>
        /// Returns a list built at the time of the call, so callers can keep enumerating while the
        /// cache changes.
        /// </summary>
        internal IEnumerable<CompileSpecification> Keys()
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            // must be thread safe with respect to other indexers on this type
            return _cacheEntries.Keys.ToList();
        }

        /// <summary>
        /// Used by the indexer; most other members return quietly after disposal instead of
        /// throwing.
        /// </summary>
        private void ThrowIfCacheOrCacheServiceIsDisposed()
        {
            if (IsDisposed)
            {
                throw new ObjectDisposedException("cache or cache service is not in a valid state");
            }
        }

        /// <summary>
        /// Disposal belongs to the containing service; this cache has no disposed flag of its own.
        /// </summary>
        private bool IsDisposed => _containingCacheService.IsDisposed;

        /// <summary>
        /// This method sets the staleness state on the cache and notifies appropriate clients.
        /// </summary>
        public void UpdateStalenessState(CompileSpecification compileSpecification, SemanticCacheEntryStalenessState state)
        {
            // The public overload never raises InvalidatedByDependency, because it passes
            // invalidatedByDependency as false.
            UpdateStalenessState(compileSpecification, state, false);
        }

        /// <summary>
        /// Writes the new state onto the entry, logs it, then raises up to three notifications in a
        /// fixed order: InvalidatedByDependency, StalenessStateUpdated, then IsTrusted.
        /// </summary>
        private void UpdateStalenessState(
            CompileSpecification compileSpecification,
            SemanticCacheEntryStalenessState state,
            bool invalidatedByDependency)
        {
            // After disposal the update is dropped without error, unlike the indexer, which
            // throws.
            if (IsDisposed)
            {
                return;
            }
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            Node node;
            // The entry must already exist; a node without an entry or an unknown specification
            // throws ArgumentException, so callers populate the entry first.
            if (!_cacheEntries.TryGetValue(compileSpecification, out node) || !node.HasEntry)
            {
                throw new ArgumentException($"The specified {nameof(compileSpecification)} {compileSpecification} doesn't exist in the cache.");
            }

            var cacheEntry = node.Entry;
            // IsTrusted and the whole staleness state are captured before the update so the
            // notifications below can compare old with new.
            var wasTrusted = cacheEntry.IsTrusted;

            var wasAnyStale = cacheEntry.StalenessState;

            cacheEntry.UpdateStalenessState(state);

            CompilerEventSource.Log.SemanticCacheStalenessUpdated(
                compileSpecification,
                state.IsStale,
                state.HasStale,
                state.HasPendingDependencyUpdates,
                cacheEntry.AllDependencyCompileSpecifications);

            if (_dumpSemanticCacheState)
            {
                Debug.WriteLine($"{nameof(compileSpecification)}:{compileSpecification}, {SemanticCacheEntryHelpers.PrintStalenessToDebugString(node.Entry)}");
            }

            // Raised only when the new state is stale and the caller reports that the invalidation
            // came from a dependency.
            if (state.IsStale && invalidatedByDependency)
            {
                CompilerEventSource.Log.SemanticAnalysisInvalidated(
                    compileSpecification,
                    "The SemanticCacheEntry became stale while evaluating invalidation dependencies.");
                NotifySemanticCacheEntryStateChanged(compileSpecification, SemanticCacheEntryStateChangedReason.InvalidatedByDependency);
            }

            // Compares the whole staleness state, so a change to any one flag raises
            // StalenessStateUpdated.
            if (wasAnyStale != state)
            {
                NotifySemanticCacheEntryStateChanged(compileSpecification, SemanticCacheEntryStateChangedReason.StalenessStateUpdated);
            }

            // Only a change from false to true raises the IsTrusted notification; losing IsTrusted
            // is reported through StalenessStateUpdated alone.
            if (!wasTrusted && cacheEntry.IsTrusted)
            {
                CompilerEventSource.Log.SemanticCacheTrustedStateChanged(compileSpecification, cacheEntry.IsTrusted);
                NotifySemanticCacheEntryStateChanged(compileSpecification, SemanticCacheEntryStateChangedReason.IsTrusted);
            }
        }

        /// <summary>
        /// Runs the callbacks registered for the entry's envoy name first, then the callbacks for
        /// any entry, each while its list's lock is held; a callback that registers or unregisters
        /// on the same list during the call changes it mid-enumeration, and foreach then throws.
        /// </summary>
        private void NotifySemanticCacheEntryStateChanged(CompileSpecification trustedCompileSpecification, SemanticCacheEntryStateChangedReason reason)
        {
            lock (_singleEntryStateChangedCallbacks)
            {
                if (_singleEntryStateChangedCallbacks.TryGetValue(trustedCompileSpecification.EnvoyName, out var positionList))
                {
                    foreach (var callback in positionList)
                    {
                        callback(trustedCompileSpecification, reason);
                    }
                }
            }
            lock (_anyEntryStateChangedCallbacks)
            {
                foreach (var callback in _anyEntryStateChangedCallbacks)
                {
                    callback(trustedCompileSpecification, reason);
                }
            }
        }

        /// <summary>
        /// Moves state change notification callbacks related to named <see cref="CompilableEnvoyName"/> in old context to be related to the new context.
        /// </summary>
        /// <param name="moveFromName">This is the name of the to go away that will stop receiving notifications.</param>
        /// <param name="moveToName">This is the name of the one that will receive notifications in the future.</param>
        public void MoveStateChangeCallbacks(CompilableEnvoyName moveFromName, CompilableEnvoyName moveToName)
        {
            // Returns early when both names match; otherwise the callbacks would be skipped as
            // duplicates on re-registration and the Remove below would drop them all.
            if (IsDisposed || moveFromName == moveToName)
            {
                return;
            }
            lock (_singleEntryStateChangedCallbacks)
            {
                if (_singleEntryStateChangedCallbacks.TryGetValue(moveFromName, out var callbacks))
                {
                    foreach (var callback in callbacks)
                    {
                        // The nested lock is taken again on the same thread, which Monitor allows,
                        // and callbacks already registered under moveToName are not added twice.
                        RegisterForStateChanges(moveToName, callback);
                    }
                }
                // Runs whether or not the old name had callbacks, leaving no list under
                // moveFromName.
                _singleEntryStateChangedCallbacks.Remove(moveFromName);
            }
        }

        /// <summary>
        /// Registers a callback method to be invoked when the staleness state is changed for any entry in the cache.
        /// </summary>
        /// <param name="callback"> Callback to be invoked when the entry's staleness state changes.</param>
        public void RegisterForStateChanges(SemanticCacheEntryStateChangedCallback callback)
        {
            // Registration is ignored after disposal rather than throwing.
            if (IsDisposed)
            {
                return;
            }
            lock (_anyEntryStateChangedCallbacks)
            {
                // This list accepts duplicates, so a callback registered twice runs twice; each
                // Unregister call removes one occurrence.
                _anyEntryStateChangedCallbacks.Add(callback);
            }
        }

        /// <summary>
        /// Registers a callback method to be invoked when the staleness state is changed for any entry with the given name in the cache.
        /// </summary>
        /// <param name="qualifiedName"> Envoy name</param>
        /// <param name="callback"> Callback to be invoked when the entries's staleness state changes.</param>
        public void RegisterForStateChanges(CompilableEnvoyName qualifiedName, SemanticCacheEntryStateChangedCallback callback)
        {
            if (IsDisposed)
            {
                return;
            }
            lock (_singleEntryStateChangedCallbacks)
            {
                // The list for a name is created on first registration and stays in the dictionary
                // even after it empties.
                if (!_singleEntryStateChangedCallbacks.TryGetValue(qualifiedName, out var callbackPositionList))
                {
                    callbackPositionList = new List<SemanticCacheEntryStateChangedCallback>();
                    _singleEntryStateChangedCallbacks.Add(qualifiedName, callbackPositionList);
                }

                // Duplicate registrations are ignored here, by delegate equality, unlike the list
                // for any entry.
                if (!callbackPositionList.Contains(callback))
                {
                    callbackPositionList.Add(callback);
                }
            }
        }

        /// <summary>
        /// Unregisters a callback method to be invoked when the staleness state is changed in the cache.
        /// </summary>
        /// <param name="callback"> Callback to be invoked when the entry's staleness state changes.</param>
        public void UnregisterForStateChanges(SemanticCacheEntryStateChangedCallback callback)
        {
            if (IsDisposed)
            {
                return;
            }
            lock (_anyEntryStateChangedCallbacks)
            {
                // List.Remove takes out only the first matching delegate and does nothing if it is
                // absent.
                _anyEntryStateChangedCallbacks.Remove(callback);
            }
        }

        /// <summary>
        /// Unregisters a callback method to be invoked when the staleness state is changed for the entry with the given name in the cache.
        /// </summary>
        /// <param name="envoyName"> Envoy name</param>
        /// <param name="callback"> Callback to be invoked when the entries's staleness state changes.</param>
        public void UnregisterForStateChanges(CompilableEnvoyName envoyName, SemanticCacheEntryStateChangedCallback callback)
        {
            if (IsDisposed)
            {
                return;
            }
            lock (_singleEntryStateChangedCallbacks)
            {
                // Unknown names are ignored; an emptied list remains until
                // UnregisterForAllStateChanges or Clear.
                if (_singleEntryStateChangedCallbacks.TryGetValue(envoyName, out var callbackPositionList))
                {
                    callbackPositionList.Remove(callback);
                }
            }
        }

        /// <summary>
        /// Drops every callback for the name in one step.
        /// </summary>
        public void UnregisterForAllStateChanges(CompilableEnvoyName qualifiedName)
        {
            if (IsDisposed)
            {
                return;
            }
            lock (_singleEntryStateChangedCallbacks)
            {
                _singleEntryStateChangedCallbacks.Remove(qualifiedName);
            }
        }

        /// <summary>
        /// Called by the Node.Entry setter; a first assignment (old entry null) adds the
        /// specification to the shared lookup tables, a replacement removes the old entry's caller
        /// edges, and a non-null new entry adds its own. Setting null therefore only removes edges.
        /// </summary>
        private void UpdateLookupTables(CompileSpecification key, SemanticCacheEntry oldEntry, SemanticCacheEntry newEntry)
        {
            if (oldEntry == null)
            {
                _containingCacheService.SharedLookupTables.AddCompileSpecificationToCache(key);
            }
            else
            {
                RemoveAsCaller(key, oldEntry);
            }

            if (newEntry != null)
            {
                AddAllCallers(key, newEntry);
            }
        }

        /// <summary>
        /// Records the caller once for each dependency of the entry, so the caller map reflects
        /// every dependency kind.
        /// </summary>
        private void AddAllCallers(CompileSpecification callerCompileSpecification, SemanticCacheEntry callerEntry)
        {
            foreach (var callerDependency in callerEntry.Dependencies)
            {
                AddCaller(
                    callerCompileSpecification,
                    callerDependency);
            }
        }

        /// <summary>
        /// Thin wrapper so every caller-map addition goes through one place.
        /// </summary>
        private void AddCaller(
            CompileSpecification callerCompileSpecification,
            DfirDependency callerDependency
            )
        {
            _callers.AddCaller(
                callerCompileSpecification,
                callerDependency);
        }

        /// <summary>
        /// Mirror of AddAllCallers; it must see the same Dependencies that were added, so it runs
        /// with the old entry.
        /// </summary>
        private void RemoveAsCaller(CompileSpecification callerCompileSpecification, SemanticCacheEntry oldEntry)
        {
            foreach (var callerDependency in oldEntry.Dependencies)
            {
                RemoveCaller(
                    callerCompileSpecification,
                    callerDependency);
            }
        }

        /// <summary>
        /// Thin wrapper so every caller-map removal goes through one place.
        /// </summary>
        private void RemoveCaller(
            CompileSpecification callerCompileSpecification,
            DfirDependency callerDependency
            )
        {
            _callers.RemoveCaller(
                callerCompileSpecification,
                callerDependency);
        }

        /// <summary>
        /// Loads in a fixed order: capture queued invalidations so nodes know their modes, read raw
        /// database entries, apply pending invalidation to in-memory nodes reached, build entries
        /// and compute IsStale, fix HasStale and pending updates, then apply the node's own pending
        /// invalidation.
        /// </summary>
        private void ReadCacheEntryHierarchyFromDatabase(Node node)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            // Must come first because the read below stops descending at nodes with a pending
            // invalidation.
            CapturePendingInvalidation();
            HashSet<Node> inMemoryEntries = null;
            ReadMissingCacheEntryHierarchyFromDatabase(node, ref inMemoryEntries);
            // In-memory nodes reached are brought up to date before their staleness is used to
            // judge the newly loaded entries.
            ProcessPendingInvalidationOnHierarchies(inMemoryEntries);

            var loadStates = new Dictionary<CompileSpecification, CacheEntryLoadState>();
            // loadStates acts as both the visited set and the per-specification result table
            // shared by the post-load steps.
            PopulateMissingCacheEntriesAndCalculateIsStaleRecursive(node, loadStates);
            UpdateStalenessForPostLoad(loadStates);
            ProcessPendingInvalidationOnHierarchy(node);
        }

        /// <summary>
        /// A null set means the read reached no node that already had an entry.
        /// </summary>
        private void ProcessPendingInvalidationOnHierarchies(IEnumerable<Node> nodes)
        {
            if (nodes is null)
            {
                return;
            }
            foreach (var node in nodes)
            {
                ProcessPendingInvalidationOnHierarchy(node);
            }
        }

        /// <summary>
        /// First load phase: it only fills the database memo for the reachable hierarchy and does
        /// not assign Node.Entry, so the raw entries can all be read before any staleness is
        /// calculated.
        /// </summary>
        private void ReadMissingCacheEntryHierarchyFromDatabase(Node node, ref HashSet<Node> inMemoryEntries)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            var compileSpecification = node.Specification;
            if (node.HasEntry)
            {
                (inMemoryEntries ?? (inMemoryEntries = new HashSet<Node>())).Add(node);
                return;
            }

            // Don't attempt to reload entries from the database we have already attempted to load.
            if (_entriesInDatabase.ContainsKey(compileSpecification))
            {
                return;
            }

            if (TryLoadSemanticCacheEntryFromDatabase(compileSpecification, out var loadedCacheEntry))
            {
                // A node with a pending invalidation will be evaluated as stale on load, so its
                // dependencies are not read.
                if (node.HasPendingInvalidation)
                {
                    return;
                }

                foreach (var dependencyCompileSpecification in loadedCacheEntry.AllDependencyCompileSpecifications)
                {
                    // Dependency nodes are created here even though their entries are still
                    // unloaded.
                    ReadMissingCacheEntryHierarchyFromDatabase(GetOrCreateNode(dependencyCompileSpecification), ref inMemoryEntries);
                }
            }
        }

        /// <summary>
        /// Checks the memo first and queries the database only on a miss; it returns a new
        /// SemanticCacheEntry built from the stored one rather than the stored instance.
        /// </summary>
        private bool TryLoadSemanticCacheEntryFromDatabase(CompileSpecification compileSpecification, out SemanticCacheEntry loadedCacheEntry)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            var entryExists = _entriesInDatabase.TryGetValue(compileSpecification, out loadedCacheEntry);
            // When the database has not been created nothing is recorded, so a later call queries
            // again.
            if (!entryExists)
            {
                lock (_containingCacheService.DatabaseLockObject)
                {
                    if (_containingCacheService.IsDatabaseCreated)
                    {
                        entryExists = _containingCacheService.Database.TryLoadSemanticCacheEntry(compileSpecification, out loadedCacheEntry);
                        // A miss is stored as null so the next lookup returns false without
                        // touching the database.
                        _entriesInDatabase[compileSpecification] = entryExists ? loadedCacheEntry : null;
                    }
                }
            }

            loadedCacheEntry = entryExists ? new SemanticCacheEntry(loadedCacheEntry) : null;

            return entryExists;
        }

        /// <summary>
        /// Second load phase: assigns entries to nodes and records a CacheEntryLoadState for each;
        /// a specification already in loadStates is skipped, which ends cycles.
        /// </summary>
        private void PopulateMissingCacheEntriesAndCalculateIsStaleRecursive(
            Node node,
            Dictionary<CompileSpecification, CacheEntryLoadState> loadStates
            )
        {
            if (loadStates.ContainsKey(node.Specification))
            {
                return;
            }

            SemanticCacheEntry loadedCacheEntry;

            // An entry already in memory counts as Calculated, since its staleness is already
            // maintained.
            if (node.HasEntry)
            {
                var loadState = new CacheEntryLoadState(
                    CacheEntryLoadResult.AlreadyExistsInCache,
                    LoadIsStaleCalculation.Calculated);
                loadStates[node.Specification] = loadState;
                return;
            }

            loadedCacheEntry = null;
            // A null memo value, meaning the database had no entry, goes to the else branch like a
            // never-read one.
            if (_entriesInDatabase.TryGetValue(node.Specification, out loadedCacheEntry) && loadedCacheEntry != null)
            {
                var currentOrInitialRevisionId = GetCurrentOrInitialRevisionId(node.Specification);

                // The entry is rebuilt around the current revision id from the shared lookup
                // tables, or InitialValue when none is recorded.
                var newEntry = new SemanticCacheEntry(loadedCacheEntry, currentOrInitialRevisionId);
                // Assigning the entry builds node.Dependencies, which the recursion below walks.
                node.Entry = newEntry;

                var loadState = new CacheEntryLoadState(
                    CacheEntryLoadResult.ReadSuccessfullyFromDatabase,
                    LoadIsStaleCalculation.Unknown);
                // Stored as Unknown before recursing so a dependency cycle back to this node stops
                // at the check at the top.
                loadStates[node.Specification] = loadState;

                // Dependencies go first because EvaluateIsStaleForLoad reads their load states; a
                // node with a pending invalidation skips this, but its staleness is then decided
                // without those lookups.
                PopulateMissingDependencyCacheEntriesAndCalculateIsStale(node, loadStates);

                EvaluateAndUpdateStalenessForLoad(
                    node,
                    loadStates);
            }
            else
            {
                // If the entry has no load information in the database then it has been invalidated.
                _nonModelLoadInvalidations.Add(node.Specification.EnvoyName);

                var currentOrInitialRevisionId = GetCurrentOrInitialRevisionId(node.Specification);
                node.Entry = new SemanticCacheEntry(currentOrInitialRevisionId);
                var loadState = new CacheEntryLoadState(
                    CacheEntryLoadResult.ReadFailedFromDatabase,
                    LoadIsStaleCalculation.Calculated);
                loadStates[node.Specification] = loadState;
            }
        }

        /// <summary>
        /// Marks the calculation as done when the entry is stale or every dependency is already
        /// calculated; inside a cycle such as A to B to A, B is evaluated while A is Unknown and
        /// stays Unknown unless stale.
        /// </summary>
        private void UpdateIsStaleCalculation(Node node, Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            var loadState = loadStates[node.Specification];
            var isStaleCalculation = loadState.IsStaleCalculation;
            if (node.Entry.IsStale)
            {
                isStaleCalculation = LoadIsStaleCalculation.Calculated;
            }
            else if (AreAllDependenciesIsStaleCalculated(node, loadStates))
            {
                isStaleCalculation = LoadIsStaleCalculation.Calculated;
            }
            loadState.IsStaleCalculation = isStaleCalculation;
            loadStates[node.Specification] = loadState;
        }

        /// <summary>
        /// Every dependency must have a load state; the populate step guarantees this unless the
        /// node had a pending invalidation, and such a node is stale and never reaches this check.
        /// </summary>
        private bool AreAllDependenciesIsStaleCalculated(Node node, Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            var dependencies = node.Dependencies;
            var count = dependencies.Count;
            for (var i = 0; i < count; i++)
            {
                if (loadStates[dependencies[i].Specification].IsStaleCalculation
                    == LoadIsStaleCalculation.Unknown)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skips dependencies of a node with a pending invalidation, matching the database read
        /// phase.
        /// </summary>
        private void PopulateMissingDependencyCacheEntriesAndCalculateIsStale(Node node, Dictionary<CompileSpecification, CacheEntryLoadState> cacheEntryLoadStates)
        {
            if (node.HasPendingInvalidation)
            {
                return;
            }
            var dependencies = node.Dependencies;
            var count = dependencies.Count;
            for (var index = 0; index < count; index++)
            {
                PopulateMissingCacheEntriesAndCalculateIsStaleRecursive(
                    dependencies[index],
                    cacheEntryLoadStates);
            }
        }

        /// <summary>
        /// Code callers are invalidated first so HasStale and pending updates are computed from the
        /// resulting states.
        /// </summary>
        private void UpdateStalenessForPostLoad(Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            InvalidateCodeCallersForPostLoad(loadStates);
            UpdateHasStaleAndHasPendingDependencyUpdatesForPostLoad(loadStates);
        }

        /// <summary>
        /// Only entries whose IsStale is Calculated are considered; entries left Unknown in a cycle
        /// do not invalidate their callers here.
        /// </summary>
        private void InvalidateCodeCallersForPostLoad(Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            foreach (var compileSpecificationAndLoadState in loadStates)
            {
                var compileSpecification = compileSpecificationAndLoadState.Key;
                var loadState = compileSpecificationAndLoadState.Value;
                if (loadState.IsStaleCalculation == LoadIsStaleCalculation.Calculated)
                {
                    var cacheEntry = _cacheEntries[compileSpecification].Entry;

                    if (WasInvalidatedExcludingForModelLoad(cacheEntry, compileSpecification))
                    {
                        // Limits the recursive invalidation to callers read from the database
                        // during this load, so entries that were already in memory are not
                        // invalidated.
                        Func<CompileSpecification, bool> childFilter = s =>
                            loadStates.ContainsKey(s) && loadStates[s].LoadResult == CacheEntryLoadResult.ReadSuccessfullyFromDatabase;
                        InvalidateCodeCallersRecursive(compileSpecification, childFilter);
                    }
                }
            }
        }

        /// <summary>
        /// This ignores when an entry is invalidated as part of model load.
        /// </summary>
        private bool WasInvalidatedExcludingForModelLoad(SemanticCacheEntry cacheEntry, CompileSpecification compileSpecification)
        {
            return _nonModelLoadInvalidations.Contains(compileSpecification.EnvoyName);
        }

        /// <summary>
        /// Loaded entries were given HasPendingDependencyUpdates true; this pass computes the real
        /// value on a local copy, marks dependers HasStale for any entry still stale or pending,
        /// and only afterwards clears the flag where the delegate says false.
        /// </summary>
        private void UpdateHasStaleAndHasPendingDependencyUpdatesForPostLoad(Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            var hasPendingDependencyUpdatesLookup = new Dictionary<CompileSpecification, bool>();

            foreach (var compileSpecificationAndLoadState in loadStates)
            {
                var compileSpecification = compileSpecificationAndLoadState.Key;
                var loadState = compileSpecificationAndLoadState.Value;
                // Every key in loadStates already has a node, so this only looks it up.
                var node = GetOrCreateNode(compileSpecification);
                var stalenessState = node.Entry.StalenessState;

                if (loadState.LoadResult == CacheEntryLoadResult.ReadSuccessfullyFromDatabase)
                {
                    // The local copy changes only when the entry is neither stale nor HasStale;
                    // otherwise it keeps the provisional true.
                    SetHasPendingDependencyUpdatesOnState(compileSpecification, ref stalenessState);
                    hasPendingDependencyUpdatesLookup[compileSpecification] = stalenessState.HasPendingDependencyUpdates;
                }

                // Uses the local copy, so an entry that will soon have its pending flag cleared
                // still marks its dependers HasStale.
                if (stalenessState.IsStale || stalenessState.HasStale || stalenessState.HasPendingDependencyUpdates)
                {
                    SetDependersHasStaleRecursive(node);
                }
            }

            foreach (var compileSpecification_hasPendingDependencyUpdates in hasPendingDependencyUpdatesLookup)
            {
                var compileSpecification = compileSpecification_hasPendingDependencyUpdates.Key;
                var hasPendingDependencyUpdates = compileSpecification_hasPendingDependencyUpdates.Value;
                if (!hasPendingDependencyUpdates)
                {
                    // The state is re-read because SetDependersHasStaleRecursive in the first loop
                    // may have changed it.
                    var stalenessState = _cacheEntries[compileSpecification].Entry.StalenessState;
                    stalenessState.HasPendingDependencyUpdates = false;
                    UpdateStalenessState(compileSpecification, stalenessState);
                }
            }
        }

        /// <summary>
        /// Needs only a read lock; returns a materialized list of distinct callers through
        /// signature dependencies, or an empty sequence after disposal.
        /// </summary>
        public IEnumerable<CompileSpecification> GetSignatureCallers(CompileSpecification callee)
        {
            SemanticCacheService.VerifySemanticCacheLockHeld();

            if (IsDisposed)
            {
                return Enumerable.Empty<CompileSpecification>();
            }

            return _callers.GetAllCallers(callee).OfSignatureType().SelectDistinctCallerCompileSpecifications().ToList();
        }

        /// <summary>
        /// Returns a materialized list of callers whose dependency on the callee is of the code
        /// dependency kind.
        /// </summary>
        public IEnumerable<CompileSpecification> GetCodeCallers(CompileSpecification callee)
        {
            SemanticCacheService.VerifySemanticCacheLockHeld();

            if (IsDisposed)
            {
                return Enumerable.Empty<CompileSpecification>();
            }

            return _callers.GetCallerCompileSpecifications(callee, "NI.Dfir.CodeDependency").ToList();
        }

        /// <summary>
        /// Returns the caller-map query directly, without materializing it and without a lock
        /// check.
        /// </summary>
        private IEnumerable<CompileSpecification> GetRunnableExistenceCallers(CompileSpecification callee)
        {
            if (IsDisposed)
            {
                return Enumerable.Empty<CompileSpecification>();
            }

            return _callers.GetCallerCompileSpecifications(callee, "NI.Dfir.RunnableExistenceDependency");
        }

        /// <summary>
        /// Has no disposal check and returns the caller map's result directly.
        /// </summary>
        public IEnumerable<CompileSpecification> GetAllCallers(CompileSpecification callee)
        {
            SemanticCacheService.VerifySemanticCacheLockHeld();

            return _callers.GetAllCallerCompileSpecifications(callee);
        }

        /// <summary>
        /// Reads each specification through the indexer, so entries not yet in memory are loaded
        /// and have pending invalidation applied as a side effect.
        /// </summary>
        public IEnumerable<CompileSpecification> GetAllTrustedEntries(CompilableEnvoyName envoyName)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            return SharedLookupTables.GetAllCompileSpecificationsWithName(envoyName)
                .Where(compileSpecification => this[compileSpecification].IsTrusted)
                .ToList();
        }

        /// <summary>
        /// Removes the entry and all of its callers from the in-memory cache, for given <see cref="CompileSpecification"/>.
        /// </summary>
        public void RemoveEntryAndCallersFromInMemoryCache(CompileSpecification compileSpecification)
        {
            using (SemanticCacheService.AcquireSemanticCacheWriteLock())
            {
                // Drops any queued invalidation so it is not applied to a later reload of this
                // specification.
                _aggregatePendingInvalidation.OnRemoved(compileSpecification);

                this._cacheEntries.TryGetValue(compileSpecification, out var node);

                if (node is null)
                {
                    return;
                }
                // The node itself stays in the cache without an entry; only its pending mode is
                // cleared.
                node.PendingInvalidation.Clear();

                if (node.HasEntry)
                {
                    var cacheEntry = node.Entry;
                    node.Entry = null;
                    // Forgetting the memo makes the next read query the database again.
                    _entriesInDatabase.Remove(compileSpecification);
                    foreach (var callerCompileSpecification in GetAllCallers(compileSpecification))
                    {
                        RemoveEntryAndCallersFromInMemoryCache(callerCompileSpecification);
                    }
                    RemoveAsCaller(compileSpecification, cacheEntry);
                    // Dropped by envoy name, which also affects other specifications sharing the
                    // name.
                    _nonModelLoadInvalidations.Remove(compileSpecification.EnvoyName);
                }
            }
        }

        /// <summary>
        /// Requires the write lock; only a node that has an entry is reverted, and the last saved
        /// entry replaces it only when its revision matches the last saved revision, otherwise a
        /// dummy entry is loaded and forced stale.
        /// </summary>
        public void RevertUnsavedEntry(CompileSpecification specification)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            _aggregatePendingInvalidation.OnRemoved(specification);

            if (_cacheEntries.TryGetValue(specification, out var node) && node.HasEntry)
            {
                node.PendingInvalidation.Clear();

                // Instead of clearing the in memory entry, we load the last saved entry, if available.
                // If the entry isn't available, a dummy entry is used.
                var existsInDatabase = TryGetLastSavedEntry(specification, out var savedEntry);
                var entryToLoad = existsInDatabase ? savedEntry : SemanticCacheEntry.CreateDummyEntry();
                var forceStale = !existsInDatabase;
                UpdateSemanticResults(node, entryToLoad.Signatures, entryToLoad.Dependencies, GetCurrentOrInitialRevisionId(specification), forceStale);
            }
        }

        /// <summary>
        /// True only when the memo holds an entry whose revision equals the revision the service
        /// reports as last saved.
        /// </summary>
        private bool TryGetLastSavedEntry(CompileSpecification specification, out SemanticCacheEntry savedEntry)
        {
            return _entriesInDatabase.TryGetValue(specification, out savedEntry)
                && savedEntry != null
                && savedEntry.SemanticRevisionId == _containingCacheService.TryGetLastSavedRevision(specification);
        }

        /// <summary>
        /// Builds the new entry, evaluates its staleness, then re-evaluates callers and recursive
        /// cycles; IsStale is passed as invalidatedByDependency, so a stale result always raises
        /// InvalidatedByDependency.
        /// </summary>
        private void UpdateSemanticResults(Node node, IEnumerable<ValriTor> signatures,
            IEnumerable<DfirDependency> dependencies, SemanticRevisionId revisionId, bool forceStale)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            var newCacheEntry = new SemanticCacheEntry(signatures, dependencies, revisionId);
            if (node.HasEntry)
            {
                // The previous staleness state is copied onto the new entry so notifications
                // compare against it rather than a default state.
                newCacheEntry.UpdateStalenessState(node.Entry.StalenessState);
            }
            node.Entry = newCacheEntry;
            var compileSpecification = node.Specification;

            var stateToUpdate = EvaluateStalenessForUpdateSemanticResults(compileSpecification, newCacheEntry, forceStale);
            UpdateStalenessState(compileSpecification, stateToUpdate, stateToUpdate.IsStale);
            EvaluateAndUpdateCallersForSemanticResultsUpdated(compileSpecification, newCacheEntry);
            EvaluateAndUpdateTrustedForRecursiveCycles(
                compileSpecification,
                newCacheEntry);
        }

        /// <summary>
        /// Each caller is re-evaluated against the updated dependency.
        /// </summary>
        private void EvaluateAndUpdateCallersForSemanticResultsUpdated(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry)
        {
            foreach (var callerCompileSpecification in GetAllCallers(compileSpecification))
            {
                EvaluateAndUpdateStalenessForDependencySemanticResultsUpdated(
                    callerCompileSpecification,
                    compileSpecification,
                    cacheEntry);
            }
        }

        /// <summary>
        /// Re-evaluates one caller; a change to stale also invalidates it, which marks its
        /// dependers HasStale and invalidates its code callers; afterwards an IsTrusted caller
        /// passes the update on to its own callers, otherwise its cycles are checked.
        /// </summary>
        private void EvaluateAndUpdateStalenessForDependencySemanticResultsUpdated(
            CompileSpecification compileSpecification,
            CompileSpecification dependencyCompileSpecification,
            SemanticCacheEntry dependencyCacheEntry)
        {
            var cacheEntry = this.SemanticCache[compileSpecification];
            var wasStale = cacheEntry.IsStale;

            var stateToUpdate = EvaluateStalenessForUpdateSemanticResults(
                compileSpecification,
                cacheEntry,
                false);
            // Only a change from not stale to stale triggers the full invalidation, so an entry
            // already stale is not invalidated again.
            if (!wasStale && stateToUpdate.IsStale)
            {
                UpdateStalenessState(compileSpecification, stateToUpdate, true);
                InvalidateSemanticCacheEntry(compileSpecification);
            }
            else
            {
                UpdateStalenessState(compileSpecification, stateToUpdate);
            }

            if (cacheEntry.IsTrusted)
            {
                EvaluateAndUpdateCallersForSelfTrusted(compileSpecification);
            }
            else
            {
                EvaluateAndUpdateTrustedForRecursiveCycles(
                    compileSpecification,
                    cacheEntry);
            }
        }

        /// <summary>
        /// Builds a new state rather than editing the old one: IsStale from forceStale or compile
        /// invalidation dependencies, HasStale when any dependency lacks IsTrusted, and pending
        /// updates only when neither is set. Example: forceStale false, dependencies up to date and
        /// IsTrusted gives IsStale false, HasStale false and the delegate's pending value.
        /// </summary>
        private SemanticCacheEntryStalenessState EvaluateStalenessForUpdateSemanticResults(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry,
            bool forceStale)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            var state = new SemanticCacheEntryStalenessState
            {
                IsStale = forceStale || EvaluateIsStaleForCompileInvalidationDependencies(compileSpecification, cacheEntry),
                HasStale = AreAnyDependenciesNotTrusted(cacheEntry),
            };
            SetHasPendingDependencyUpdatesOnState(compileSpecification, ref state);
            return state;
        }

        /// <summary>
        /// This method clears any cache entries from all semantic cache.
        /// </summary>
        internal void Clear()
        {
            if (_containingCacheService.IsDisposed)
            {
                return;
            }
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();
            this._cacheEntries.Clear();
            this._nonModelLoadInvalidations.Clear();
            // Only resets the capture flag for the current lock period; recorded invalidations
            // stay queued.
            this._aggregatePendingInvalidation.Clear();
            this._callers.Clear();

            _entriesInDatabase.Clear();

            lock (_semanticAnalysisHistoryStates)
            {
                _semanticAnalysisHistoryStates.Clear();
            }
            lock (_singleEntryStateChangedCallbacks)
            {
                _singleEntryStateChangedCallbacks.Clear();
            }
            lock (_anyEntryStateChangedCallbacks)
            {
                _anyEntryStateChangedCallbacks.Clear();
            }
        }

        /// <summary>
        /// Only queues the invalidation for each known specification with that envoy name that
        /// passes the filter; nothing is applied until the next capture.
        /// </summary>
        public void RequestInvalidation(CompilableEnvoyName envoyName, Func<CompileSpecification, bool> filter, CompileInvalidationMode invalidationMode)
        {
            if (IsDisposed)
            {
                return;
            }

            foreach (var compileSpecification in SharedLookupTables.GetAllCompileSpecificationsWithName(envoyName))
            {
                if (filter(compileSpecification))
                {
                    _aggregatePendingInvalidation.RecordInvalidation(compileSpecification, invalidationMode);
                }
            }
        }

        /// <summary>
        /// Must be called when the write lock is released so the next lock period captures newly
        /// queued invalidations.
        /// </summary>
        internal void OnReleasingWriteLock()
        {
            _aggregatePendingInvalidation.OnReleasingWriteLock();
        }

        /// <summary>
        /// Applies pending invalidations top-down from the node; when recursion stopped early at a
        /// stale node, the hierarchy is checked again, and dependency flags are cleared only if
        /// nothing remains pending, otherwise only the visit states are reset.
        /// </summary>
        private void ProcessPendingInvalidationOnHierarchy(Node node)
        {
            CapturePendingInvalidation();

            // Quick exit when neither the node nor anything below it is pending.
            if (!node.HasPendingInvalidation && !node.HasPendingInvalidationDependency)
            {
                return;
            }

            var skippedProcessing = false;
            ProcessPendingInvalidationRecursive(node, ref skippedProcessing);

            var hierarchyHasPendingInvalidation = false;

            if (skippedProcessing)
            {
                hierarchyHasPendingInvalidation = HierarchyHasPendingInvalidation(node);
            }

            if (!hierarchyHasPendingInvalidation)
            {
                ClearHasPendingInvalidationDependencyRecursive(node);
            }
            else
            {
                ResetPendingInvalidationStateRecursive(node);
            }
        }

        /// <summary>
        /// Uses Completed as a visited marker so shared nodes and cycles are checked once; an early
        /// true return leaves the rest unvisited.
        /// </summary>
        private bool HierarchyHasPendingInvalidation(Node node)
        {
            // Don't recurse this hierarchy if determined it has all clean nodes.
            ref var pending = ref node.PendingInvalidation;
            if (pending.State == PendingInvalidationState.Completed)
            {
                return false;
            }
            pending.State = PendingInvalidationState.Completed;

            if (node.HasPendingInvalidation)
            {
                return true;
            }

            var dependencies = node.Dependencies;
            for (int i = dependencies.Count, index = 0; index < i; index++)
            {
                if (HierarchyHasPendingInvalidation(dependencies[index]))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates and registers a node on first use so each specification maps to exactly one
        /// node.
        /// </summary>
        private Node GetOrCreateNode(CompileSpecification specification) {
            if (!_cacheEntries.TryGetValue(specification, out var value))
            {
                value = new Node(specification, this);
                _cacheEntries[specification] = value;
            }
            return value;
        }

        /// <summary>
        /// State None means not yet visited in this pass; the node's own invalidation is applied
        /// before its dependencies are visited.
        /// </summary>
        private void ProcessPendingInvalidationRecursive(Node node, ref bool skippedProcessing) {
            if (node.PendingInvalidation.State != PendingInvalidationState.None)
            {
                return;
            }

            ProcessPendingInvalidationCore(node);

            // Stop propagation if no more pending invalidation dependencies since all this entry's dependencies will be up to date.
            // Also stop propagation if this entry is now stale.
            if (node.Entry.IsStale || !node.HasPendingInvalidationDependency)
            {
                if (node.HasPendingInvalidationDependency)
                {
                    // There is a pending dependency and it was not propagated to.
                    skippedProcessing = true;
                }
                return;
            }

            var dependencies = node.Dependencies;
            for (int i = dependencies.Count, index = 0; index < i; index++)
            {
                ProcessPendingInvalidationRecursive(dependencies[index], ref skippedProcessing);
            }
        }

        /// <summary>
        /// Applies one node's pending mode and resets its State to None right away, so a later
        /// hierarchy pass still visits it; the dependency flag is left as it was.
        /// </summary>
        private void ProcessPendingInvalidation(Node node)
        {
            CapturePendingInvalidation();
            ProcessPendingInvalidationCore(node);
            node.PendingInvalidation.State = PendingInvalidationState.None;
        }

        private void ProcessPendingInvalidationCore(Node node)
        {
            // Sets State to Processing and clears the mode even when no mode was pending.
            var mode = node.PendingInvalidation.RemoveForProcessing();
            if (mode != CompileInvalidationMode.None)
            {
                InvalidateSemanticCacheEntry(node.Specification, mode);
            }
        }

        /// <summary>
        /// Visits only nodes touched in this pass; State is set to None before recursing, so a
        /// cycle returns at the revisited node.
        /// </summary>
        private void ClearHasPendingInvalidationDependencyRecursive(Node node)
        {
            if (node.PendingInvalidation.State == PendingInvalidationState.None)
            {
                return;
            }
            node.PendingInvalidation.State = PendingInvalidationState.None;
            node.HasPendingInvalidationDependency = false;

            var dependencies = node.Dependencies;
            for (int count = dependencies.Count, i = 0; i < count; i++)
            {
                ClearHasPendingInvalidationDependencyRecursive(dependencies[i]);
            }
        }

        /// <summary>
        /// Same walk as the clear above but keeps the dependency flags, so later reads still find
        /// the remaining pending work.
        /// </summary>
        private void ResetPendingInvalidationStateRecursive(Node node)
        {
            if (node.PendingInvalidation.State == PendingInvalidationState.None)
            {
                return;
            }
            node.PendingInvalidation.State = PendingInvalidationState.None;

            var dependencies = node.Dependencies;
            for (int count = dependencies.Count, i = 0; i < count; i++)
            {
                var child = dependencies[i];
                ResetPendingInvalidationStateRecursive(child);
            }
        }

        /// <summary>
        /// Moves queued modes onto their nodes, creating nodes as needed; because capture happens
        /// once per lock period, later calls in the same period move nothing.
        /// </summary>
        private void CapturePendingInvalidation()
        {
            var pendingInvalidations = _aggregatePendingInvalidation.CaptureAndRemoveAll();
            for (int count = pendingInvalidations.Count, i = 0; i < count; i++)
            {
                var (compileSpecification, mode) = pendingInvalidations[i];
                GetOrCreateNode(compileSpecification).PendingInvalidation.Update(mode);
            }
        }

        /// <summary>
        /// Chooses the mode for each specification with the envoy name and invalidates those that
        /// match; any mode other than DefinitionLoad records the name as a non-model-load
        /// invalidation.
        /// </summary>
        private void InvalidateSemanticCacheEntries(CompilableEnvoyName envoyName, CompileFilters compileFilters)
        {
            foreach (var compileSpecification in SharedLookupTables.GetAllCompileSpecificationsWithName(envoyName))
            {
                var (shouldInvalidate, mode) = ShouldInvalidate(compileSpecification, compileFilters);
                if (shouldInvalidate)
                {
                    if (mode != CompileInvalidationMode.DefinitionLoad)
                    {
                        _nonModelLoadInvalidations.Add(envoyName);
                    }
                    InvalidateSemanticCacheEntry(compileSpecification, mode);
                }
            }
        }

        /// <summary>
        /// Scans the modes in order: the first matching mode other than DefinitionLoad wins at
        /// once, while a DefinitionLoad match is kept but scanning continues. Example:
        /// DefinitionLoad and InvalidateDfir both match, giving (true, InvalidateDfir); no match
        /// gives (false, None).
        /// </summary>
        private (bool, CompileInvalidationMode) ShouldInvalidate(CompileSpecification specification, CompileFilters compileFilters)
        {
            var shouldInvalidate = false;
            var selectedMode = CompileInvalidationMode.None;
            var filtersForAllModes = compileFilters.GetFiltersForAllModes();
            for (int i = 0; i < filtersForAllModes.Count; i++)
            {
                var filtersForOneMode = filtersForAllModes[i];
                if (ShouldInvalidate(specification, filtersForOneMode))
                {
                    shouldInvalidate = true;
                    selectedMode = filtersForOneMode.Mode;
                    if (selectedMode != CompileInvalidationMode.DefinitionLoad)
                    {
                        break;
                    }
                }
            }
            return (shouldInvalidate, selectedMode);
        }

        /// <summary>
        /// True when any filter of the mode accepts the specification; a mode with no filters never
        /// matches.
        /// </summary>
        private bool ShouldInvalidate(CompileSpecification specification, CompileFiltersForOneInvalidationMode filtersForOneMode)
        {
            var filters = filtersForOneMode.Filters;
            for (int i = 0; i < filters.Count; i++)
            {
                if (filters[i](specification))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Must be called without the lock; it takes the write lock to store the results and
        /// evaluate staleness, then releases it before saving, and saves only when the new entry is
        /// not stale.
        /// </summary>
        public void UpdateCacheEntryForSemanticAnalysisComplete(CompileSpecification compileSpecification, SemanticCacheEntry newCacheEntry)
        {
            if (IsDisposed)
            {
                return;
            }
            SemanticCacheService.VerifySemanticCacheLockNotHeld();

            bool updatedComplete;
            using (SemanticCacheService.AcquireSemanticCacheWriteLock())
            {
                var node = GetOrCreateNode(compileSpecification);
                // Consumes this node's pending invalidation against the old entry, so it is not
                // applied later to the new results.
                ProcessPendingInvalidation(node);

                SemanticCacheEntry oldCacheEntry;
                oldCacheEntry = node.Entry;
                node.Entry = newCacheEntry;
                // Signatures are compared without regard to order, and a missing old entry counts
                // as no signatures; old none and new one signature gives true.
                var signaturesChanged = !((oldCacheEntry?.Signatures) ?? Enumerable.Empty<ValriTor>()).UnorderedEquals(newCacheEntry.Signatures);

                // Loads each dependency so the staleness checks below find them in memory.
                LoadDependenciesForSemanticAnalysisComplete(node);

                EvaluateAndUpdateStalenessForSemanticAnalysisComplete(
                    compileSpecification,
                    signaturesChanged);
                updatedComplete = !newCacheEntry.IsStale;
            }
            if (updatedComplete)
            {
                SemanticCacheService.TrySaveSemanticCacheEntry(compileSpecification);
            }
        }

        /// <summary>
        /// The memo becomes a new entry built from the in-memory entry, which TryGetLastSavedEntry
        /// later offers when reverting.
        /// </summary>
        internal void OnEntrySaved(CompileSpecification compileSpecification)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            _entriesInDatabase[compileSpecification] = new SemanticCacheEntry(_cacheEntries[compileSpecification].Entry);
        }

        private void LoadDependenciesForSemanticAnalysisComplete(Node node)
        {
            // this will ensure all dependencies are requested.
            var dependencies = node.Dependencies;
            for (int count = dependencies.Count, index = 0; index < count; index++)
            {
                // The value is discarded; the indexer read loads the dependency's hierarchy and
                // applies its pending invalidation.
                _ = this[dependencies[index].Specification];
            }
        }

        /// <summary>
        /// Pre-condition: the corresponding node should have been already updated in the cache with the respective semantic results.
        /// </summary>
        /// <param name="compileSpecification">Specification of item being analyzed.</param>
        /// <param name="signaturesChanged">True, if new signature(s) were acquired for the item being analyzed, and were different.</param>
        private void EvaluateAndUpdateStalenessForSemanticAnalysisComplete(
            CompileSpecification compileSpecification,
            bool signaturesChanged)
        {
            // Starts from the entry's current state; IsStale is then recalculated, so completed
            // analysis clears a previous stale flag unless the recursive check below sets it.
            var newCacheEntry = this.SemanticCache[compileSpecification];
            var semanticCacheEntryState = newCacheEntry.StalenessState;

            semanticCacheEntryState.IsStale = CalculateIsStaleForSemanticAnalysisComplete(compileSpecification, newCacheEntry, signaturesChanged);

            semanticCacheEntryState.HasStale = AreAnyDependenciesNotTrusted(newCacheEntry);
            SetHasPendingDependencyUpdatesOnState(compileSpecification, ref semanticCacheEntryState);
            SemanticCache.UpdateStalenessState(compileSpecification, semanticCacheEntryState);

            // Callers are updated before the cycle check on this entry.
            EvaluateAndUpdateCallersForSemanticAnalysisComplete(compileSpecification, newCacheEntry, signaturesChanged);
            EvaluateAndUpdateTrustedForRecursiveCycles(
                compileSpecification,
                newCacheEntry);
        }

        /// <summary>
        /// Non-recursive entries are never stale after analysis completes.
        /// </summary>
        private bool CalculateIsStaleForSemanticAnalysisComplete(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry,
            bool signaturesChanged)
        {
            var isStale = false;

            if (IsCacheEntrySelfRecursive(compileSpecification, cacheEntry))
            {
                isStale = CalculateIsStaleForRecursiveCacheEntry(compileSpecification, cacheEntry, signaturesChanged);
            }
            return isStale;
        }

        /// <summary>
        /// An entry is self-recursive when one of its signature dependencies is keyed by its own
        /// specification.
        /// </summary>
        private bool IsCacheEntrySelfRecursive(CompileSpecification compileSpecification, SemanticCacheEntry cacheEntry)
        {
            return cacheEntry.SignatureDependencies.ContainsKey(compileSpecification);
        }

        /// <summary>
        /// Stale only when the signature changed and the self-dependency is no longer up to date
        /// with the new entry.
        /// </summary>
        private bool CalculateIsStaleForRecursiveCacheEntry(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry,
            bool signaturesChanged)
        {
            return signaturesChanged
                && HasStaleSignatureDependency(cacheEntry, compileSpecification);
        }

        /// <summary>
        /// When a cycle becomes IsTrusted, the callers of every member are re-evaluated.
        /// </summary>
        private void EvaluateAndUpdateTrustedForRecursiveCycles(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry)
        {
            if (TryEvaluateAndUpdateTrustedForRecursiveCyclesCore(compileSpecification, cacheEntry, out var trustedCycle))
            {
                EvaluateAndUpdateCallersForRecursiveCyclesTrusted(trustedCycle);
            }
        }

        /// <summary>
        /// Applies only to entries that are not stale but HasStale; the walk collects every entry
        /// reached, and members that compile invalidation dependencies make stale are invalidated
        /// instead, returning false. Otherwise every member reached is marked IsTrusted and
        /// returned.
        /// </summary>
        private bool TryEvaluateAndUpdateTrustedForRecursiveCyclesCore(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry,
            out HashSet<CompileSpecification> trustedCycle)
        {
            trustedCycle = null;
            if (cacheEntry.IsStale
                || !cacheEntry.HasStale)
            {
                return false;
            }

            var entriesToConsiderTrusted = new HashSet<CompileSpecification>();
            // Fails when any reached entry blocks the cycle; the visited set includes entries that
            // already had IsTrusted.
            if (!EvaluateTrustedForCyclesOnlyConsideringStaleness(compileSpecification, ref entriesToConsiderTrusted))
            {
                return false;
            }

            // Remove any entries making this incorrectly considered trusted due to CompileInvalidationDfirDependency.
            var entriesWhatShouldGoStale = EnumerateEntriesWhatShouldGoStaleBecauseOfCompileInvalidationDependencies(entriesToConsiderTrusted);
            if (entriesWhatShouldGoStale.Any())
            {
                UpdateStalenessForDependencyInvalidation(entriesWhatShouldGoStale);
                return false;
            }

            SetCacheEntriesTrusted(entriesToConsiderTrusted);
            trustedCycle = entriesToConsiderTrusted;
            return true;
        }

        /// <summary>
        /// Counts a member when it is already stale or one of its compile invalidation dependencies
        /// is out of date.
        /// </summary>
        private IEnumerable<CompileSpecification> EnumerateEntriesWhatShouldGoStaleBecauseOfCompileInvalidationDependencies(
            HashSet<CompileSpecification> compileSpecificationsOfItemsInCycle)
        {
            var entriesWhatShouldGoStale = new HashSet<CompileSpecification>();
            foreach (var compileSpecification in compileSpecificationsOfItemsInCycle)
            {
                var cacheEntry = this[compileSpecification];
                if (cacheEntry.IsStale || EvaluateIsStaleForCompileInvalidationDependencies(compileSpecification, cacheEntry))
                {
                    entriesWhatShouldGoStale.Add(compileSpecification);
                }
            }
            return entriesWhatShouldGoStale;
        }

        /// <summary>
        /// Each entry is invalidated, then its resulting state is sent again with
        /// invalidatedByDependency true to raise that notification.
        /// </summary>
        private void UpdateStalenessForDependencyInvalidation(IEnumerable<CompileSpecification> compileSpecifications)
        {
            foreach (var compileSpecification in compileSpecifications)
            {
                InvalidateSemanticCacheEntry(compileSpecification, CompileInvalidationMode.InvalidateDfir);
                UpdateStalenessState(compileSpecification, SemanticCache[compileSpecification].StalenessState, true);
            }
        }

        /// <summary>
        /// Gathers the callers of all members into one set, which can include members themselves;
        /// those already have IsTrusted and are skipped in the queue loop.
        /// </summary>
        private void EvaluateAndUpdateCallersForRecursiveCyclesTrusted(
            HashSet<CompileSpecification> compileSpecifications)
        {
            var callerCompileSpecifications = new HashSet<CompileSpecification>();
            foreach (var compileSpecification in compileSpecifications)
            {
                callerCompileSpecifications.AddRange(GetAllCallers(compileSpecification));
            }

            EvaluateAndUpdateStalenessForDependencyGoingTrusted(callerCompileSpecifications);
        }

        /// <summary>
        /// Entries that already had IsTrusted are skipped, so no repeat notifications are raised
        /// for them.
        /// </summary>
        private void SetCacheEntriesTrusted(HashSet<CompileSpecification> compileSpecifications)
        {
            foreach (var compileSpecification in compileSpecifications)
            {
                if (!this[compileSpecification].IsTrusted)
                {
                    SetCacheEntryTrusted(compileSpecification);
                }
            }
        }

        /// <summary>
        /// Writes a state with all three flags false.
        /// </summary>
        private void SetCacheEntryTrusted(CompileSpecification compileSpecification)
        {
            var state = new SemanticCacheEntryStalenessState
            {
                IsStale = false,
                HasStale = false,
                HasPendingDependencyUpdates = false,
            };
            UpdateStalenessState(compileSpecification, state);
        }

        /// <summary>
        /// We need to consider the scenario where we have a recursive call within our call chain. What we need to check is
        /// If there is any call that points to a stale cache entry or an entry with pending dependency updates. We should not allow
        /// that cache entry to be considered trusted since then we can't update that entry correctly when HasPendingDependencyUpdates
        /// becomes false. We further need to check that none of the callees make this entry stale, since in that case it should become stale,
        /// so we also need to handle the case when the cache entry is stale as well.
        /// </summary>
        private bool EvaluateTrustedForCyclesOnlyConsideringStaleness(
            CompileSpecification compileSpecification,
            ref HashSet<CompileSpecification> visited)
        {
            if (!visited.Add(compileSpecification))
            {
                return true;
            }

            var cacheEntry = this[compileSpecification];
            if (cacheEntry.IsTrusted)
            {
                return true;
            }

            // Calling this instead of SemanticCacheEntryStalenessState.IsTrusted so that we don't apply
            // staleness not dependant on the call graph, and so not dependant on declaration order.
            if (PreventsRecursiveCyclesFromGoingTrusted(compileSpecification, cacheEntry))
            {
                return false;
            }

            return EvaluateTrustedOfDependenciesInCyclesOnlyConsideringStaleness(cacheEntry, ref visited);
        }

        /// <summary>
        /// Returns true if the given <see cref="CompileSpecification"/> prevents the recursive cycles it belongs to from going trusted.
        /// </summary>
        private bool PreventsRecursiveCyclesFromGoingTrusted(CompileSpecification compileSpecification, SemanticCacheEntry cacheEntry)
        {
            // Blocks when the entry is stale, when it has pending updates without HasStale, or
            // when the delegate reports pending updates now.
            return cacheEntry.IsStale || (!cacheEntry.HasStale && cacheEntry.HasPendingDependencyUpdates) || this.HasPendingDependencyUpdates(compileSpecification);
        }

        /// <summary>
        /// Stops at the first dependency that blocks, leaving later ones unvisited.
        /// </summary>
        private bool EvaluateTrustedOfDependenciesInCyclesOnlyConsideringStaleness(
            SemanticCacheEntry cacheEntry,
            ref HashSet<CompileSpecification> visited)
        {
            foreach (var dependencyCompileSpecification in cacheEntry.AllDependencyCompileSpecifications)
            {
                if (!EvaluateTrustedForCyclesOnlyConsideringStaleness(dependencyCompileSpecification, ref visited))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Must be called without the lock; the specification list is taken first, then the write
        /// lock is acquired and released once per specification.
        /// </summary>
        public void EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(CompilableEnvoyName modelName)
        {
            if (IsDisposed)
            {
                return;
            }
            SemanticCacheService.VerifySemanticCacheLockNotHeld();

            var compileSpecifications = SharedLookupTables.GetAllCompileSpecificationsWithName(modelName).ToList();
            foreach (var compileSpecification in compileSpecifications)
            {
                using (SemanticCacheService.AcquireSemanticCacheWriteLock())
                {
                    EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(compileSpecification);
                }
            }
        }

        /// <summary>
        /// Reads the current value from the delegate, or its override, and applies it.
        /// </summary>
        public void EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(CompileSpecification compileSpecificationToUpdate)
        {
            if (IsDisposed)
            {
                return;
            }
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            var hasPendingDependencyUpdates = this.HasPendingDependencyUpdates(compileSpecificationToUpdate);
            EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(
                compileSpecificationToUpdate,
                hasPendingDependencyUpdates);
        }

        /// <summary>
        /// Passing null makes the constructor delegate apply again.
        /// </summary>
        public void SetHasPendingDependencyUpdatesOverride(HasPendingDependencyUpdatesFunction hasPendingDependencyUpdatesOverride)
        {
            _hasPendingDependencyUpdatesOverride = hasPendingDependencyUpdatesOverride;
        }

        /// <summary>
        /// Passing null makes the constructor delegate apply again.
        /// </summary>
        public void SetIsIndefinitelyDeferringExportsChangedNotificationsOverride(IsIndefinitelyDeferringExportsChangedNotifications isIndefinitelyDeferringExportsChangedNotifications)
        {
            _isIndefinitelyDeferringExportsChangedNotificationsOverride = isIndefinitelyDeferringExportsChangedNotifications;
        }

        /// <summary>
        /// Requires the write lock; consumes any pending invalidation first, stores a dummy entry
        /// through the indexer, gives it the Trusted state and re-evaluates its callers.
        /// </summary>
        public void UpdateCacheEntryToTrustedButMissing(CompileSpecification compileSpecification)
        {
            if (IsDisposed)
            {
                return;
            }
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();
            CompilerEventSource.Log.SemanticCacheTrustedButMissing(compileSpecification);

            ProcessPendingInvalidation(GetOrCreateNode(compileSpecification));

            var cacheEntry = SemanticCacheEntry.CreateDummyEntry();
            this[compileSpecification] = cacheEntry;
            UpdateStalenessState(compileSpecification, SemanticCacheEntryStalenessState.Trusted);

            EvaluateAndUpdateCallersForSelfTrusted(compileSpecification);
        }

        /// <summary>
        /// Unlike the envoy-name overload at 1303, the write lock stays held for all
        /// specifications.
        /// </summary>
        public void UpdateCacheEntryToTrustedButMissing(CompilableEnvoyName modelName)
        {
            if (IsDisposed)
            {
                return;
            }
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();

            var compileSpecifications = SharedLookupTables.GetAllCompileSpecificationsWithName(modelName).ToList();
            foreach (var compileSpecification in compileSpecifications)
            {
                UpdateCacheEntryToTrustedButMissing(compileSpecification);
            }
        }

        /// <summary>
        /// Only queues an InvalidateDfir request; it is applied at the next capture.
        /// </summary>
        internal void RequestInvalidation(CompileSpecification compileSpecification)
        {
            if (IsDisposed)
            {
                return;
            }

            _aggregatePendingInvalidation.RecordInvalidation(compileSpecification, CompileInvalidationMode.InvalidateDfir);
        }

        /// <summary>
        /// Invalidates with InvalidateDfir and a filter that accepts everything.
        /// </summary>
        private void InvalidateSemanticCacheEntry(CompileSpecification compileSpecification)
        {
            InvalidateSemanticCacheEntry(compileSpecification, CompileInvalidationMode.InvalidateDfir);
        }

        /// <summary>
        /// Used for code caller recursion so the same filter applies all the way up.
        /// </summary>
        private void InvalidateSemanticCacheEntry(CompileSpecification compileSpecification, Func<CompileSpecification, bool> filter, bool invalidatedByDependency)
        {
            InvalidateSemanticCacheEntry(compileSpecification, filter, CompileInvalidationMode.InvalidateDfir, invalidatedByDependency);
        }

        /// <summary>
        /// Entry point that checks disposal and the write lock before invalidating with a filter
        /// that accepts everything.
        /// </summary>
        private void InvalidateSemanticCacheEntry(CompileSpecification compileSpecification, CompileInvalidationMode invalidationMode)
        {
            if (IsDisposed)
            {
                return;
            }
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();
            InvalidateSemanticCacheEntry(compileSpecification, s => true, invalidationMode, false);
        }

        /// <summary>
        /// Ensures an entry with the current revision, sets IsStale while keeping the other flags,
        /// notifies, and marks dependers HasStale; for modes other than DefinitionLoad it then
        /// invalidates code callers with the same filter.
        /// </summary>
        private void InvalidateSemanticCacheEntry(
            CompileSpecification compileSpecification,
            Func<CompileSpecification, bool> filter,
            CompileInvalidationMode invalidationMode,
            bool invalidatedByDependency)
        {
            if (!filter(compileSpecification))
            {
                return;
            }
            var node = GetOrCreateNode(compileSpecification);
            // Must run before reading node.Entry, which may still be null here.
            UpdateOrLoadCacheEntryForInvalidate(node);

            if (invalidationMode != CompileInvalidationMode.DefinitionLoad)
            {
                _nonModelLoadInvalidations.Add(compileSpecification.EnvoyName);
            }
            var currentState = node.Entry.StalenessState;
            currentState.IsStale = true;
            UpdateStalenessState(compileSpecification, currentState, invalidatedByDependency);

            // Uses the node's depender edges, so only dependers present in memory are marked.
            SetDependersHasStaleRecursive(node);

            if (invalidationMode == CompileInvalidationMode.DefinitionLoad)
            {
                // A definition load stops here, so code callers keep their state.
                return;
            }
            InvalidateCodeCallersRecursive(compileSpecification, filter);
        }

        /// <summary>
        /// Falls back to InitialValue when the shared tables hold no revision for the
        /// specification.
        /// </summary>
        private SemanticRevisionId GetCurrentOrInitialRevisionId(CompileSpecification specification)
        {
            if (!SharedLookupTables.TryGetRevisionId(specification, out SemanticRevisionId semanticRevisionId))
            {
                semanticRevisionId = SemanticRevisionId.InitialValue;
            }
            return semanticRevisionId;
        }

        /// <summary>
        /// Makes sure the node has an entry about to be marked stale: a database entry keeps only
        /// its signatures, with no dependencies or edges; a missing one becomes a placeholder; an
        /// existing one is rebuilt only when its revision changed.
        /// </summary>
        private void UpdateOrLoadCacheEntryForInvalidate(Node node)
        {
            var specification = node.Specification;
            if (!node.HasEntry)
            {
                SemanticCacheEntry loadedCacheEntry = null;
                if (TryLoadSemanticCacheEntryFromDatabase(specification, out loadedCacheEntry))
                {
                    var currentOrInitialRevisionId = GetCurrentOrInitialRevisionId(specification);

                    var newEntry = new SemanticCacheEntry(loadedCacheEntry.Signatures, Enumerable.Empty<DfirDependency>(), currentOrInitialRevisionId);
                    node.Entry = newEntry;
                }
                else
                {
                    _nonModelLoadInvalidations.Add(specification.EnvoyName);

                    var currentOrInitialRevisionId = GetCurrentOrInitialRevisionId(specification);
                    node.Entry = new SemanticCacheEntry(currentOrInitialRevisionId);
                }
            }
            else
            {
                var currentOrInitialRevisionId = GetCurrentOrInitialRevisionId(specification);

                if (currentOrInitialRevisionId != node.Entry.SemanticRevisionId)
                {
                    var cacheEntry = new SemanticCacheEntry(node.Entry, currentOrInitialRevisionId);
                    // The rebuilt entry keeps the old staleness state so the following update
                    // compares against it.
                    cacheEntry.UpdateStalenessState(node.Entry.StalenessState);

                    node.Entry = cacheEntry;
                }
            }
        }

        /// <summary>
        /// Callers already stale are skipped; each invalidated caller becomes stale before
        /// recursing, which ends recursion through code-call cycles.
        /// </summary>
        private void InvalidateCodeCallersRecursive(CompileSpecification staleCompileSpecification, Func<CompileSpecification, bool> filter)
        {
            foreach (var compileSpecification in SemanticCache.GetCodeCallers(staleCompileSpecification))
            {
                if (!SemanticCache[compileSpecification].IsStale)
                {
                    InvalidateSemanticCacheEntry(compileSpecification, filter, true);
                }
            }
        }

        /// <summary>
        /// Sets HasStale false and HasPendingDependencyUpdates true as provisional values that
        /// UpdateHasStaleAndHasPendingDependencyUpdatesForPostLoad corrects after every entry is
        /// loaded.
        /// </summary>
        private void EvaluateAndUpdateStalenessForLoad(
            Node node,
            Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            var semanticCacheEntryState = node.Entry.StalenessState;
            var (isStale, invalidatedForModelLoad) = EvaluateIsStaleForLoad(node, loadStates);
            semanticCacheEntryState.IsStale = isStale;
            // Set for stale results and for pending modes other than DefinitionLoad, so callers
            // are invalidated after loading.
            if (invalidatedForModelLoad)
            {
                _nonModelLoadInvalidations.Add(node.Specification.EnvoyName);
            }
            semanticCacheEntryState.HasStale = false;
            semanticCacheEntryState.HasPendingDependencyUpdates = true;
            UpdateStalenessState(node.Specification, semanticCacheEntryState);
            UpdateIsStaleCalculation(node, loadStates);
        }

        /// <summary>
        /// Re-evaluates every caller against the dependency whose analysis just completed.
        /// </summary>
        private void EvaluateAndUpdateCallersForSemanticAnalysisComplete(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry,
            bool signaturesChanged)
        {
            foreach (var callerCompileSpecification in GetAllCallers(compileSpecification))
            {
                EvaluateAndUpdateStalenessForDependencySemanticAnalysisComplete(
                    callerCompileSpecification,
                    compileSpecification,
                    cacheEntry,
                    signaturesChanged);
            }
        }

        /// <summary>
        /// Same flow as the semantic-results case: a change to stale invalidates the caller, then
        /// an IsTrusted caller updates its callers, otherwise its cycles are checked.
        /// </summary>
        private void EvaluateAndUpdateStalenessForDependencySemanticAnalysisComplete(
            CompileSpecification compileSpecification,
            CompileSpecification dependencyCompileSpecification,
            SemanticCacheEntry dependencyCacheEntry,
            bool dependencySignatureChanged)
        {
            var cacheEntry = this.SemanticCache[compileSpecification];
            var wasStale = cacheEntry.IsStale;
            var stateToUpdate = EvaluateStalenessForDependencySemanticAnalysisComplete(
                compileSpecification,
                cacheEntry,
                dependencyCompileSpecification,
                dependencyCacheEntry,
                dependencySignatureChanged);
            if (!wasStale && stateToUpdate.IsStale)
            {
                UpdateStalenessState(compileSpecification, stateToUpdate, true);
                InvalidateSemanticCacheEntry(compileSpecification);
            }
            else
            {
                UpdateStalenessState(compileSpecification, stateToUpdate);
            }

            if (cacheEntry.IsTrusted)
            {
                EvaluateAndUpdateCallersForSelfTrusted(compileSpecification);
            }
            else
            {
                EvaluateAndUpdateTrustedForRecursiveCycles(
                    compileSpecification,
                    cacheEntry);
            }
        }

        /// <summary>
        /// When the dependency has IsTrusted the caller is fully re-evaluated; otherwise the
        /// existing state is kept and only the compile invalidation dependencies on that one
        /// dependency can make it stale.
        /// </summary>
        private SemanticCacheEntryStalenessState EvaluateStalenessForDependencySemanticAnalysisComplete(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry,
            CompileSpecification dependencyCompileSpecification,
            SemanticCacheEntry dependencyCacheEntry,
            bool dependencySignatureChanged)
        {
            SemanticCacheEntryStalenessState state;

            if (dependencyCacheEntry.IsTrusted)
            {
                state = EvaluateStalenessForDependencyGoingTrusted(
                    compileSpecification,
                    cacheEntry);
            }
            else
            {
                state = cacheEntry.StalenessState;
                state.IsStale = cacheEntry.IsStale
                    || EvaluateIsStaleForDependencySemanticAnalysisComplete(cacheEntry, dependencyCompileSpecification, dependencyCacheEntry);
            }

            return state;
        }

        /// <summary>
        /// Checks only compile invalidation dependencies that name the given dependency; other
        /// dependency kinds never count.
        /// </summary>
        private bool EvaluateIsStaleForDependencySemanticAnalysisComplete(
            SemanticCacheEntry cacheEntry,
            CompileSpecification dependencyCompileSpecification,
            SemanticCacheEntry dependencyCacheEntry)
        {

            foreach (var dependency in cacheEntry.Dependencies)
            {
                if (dependency is CompileInvalidationDfirDependency fileDependency
                    && dependencyCompileSpecification.Equals(fileDependency.DependeeName.ConvertToCompileSpecificationDuringMigration())
                    && !IsDependencyUpToDate(fileDependency, dependencyCacheEntry))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The ISemanticAnalysisService should call back to here through the
        /// ISemanticCacheService.EvaluateAndUpdateAllDependentsHasPendingDependencyUpdatesChanged
        /// interface explicitly when we no longer have any pending dependency updates to allow
        /// refinement to continue to update entries.
        ///
        /// And we also need to call this function if we receive a notification that
        /// HasPendingDependencyUpdates has changed over the notifier, since if the setting
        /// is set back to false at some point because a client overwrote the semantic
        /// results, we should try refinement again.
        /// </summary>
        public void EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(CompileSpecification compileSpecification, bool hasPendingDependencyUpdates)
        {
            SemanticCacheService.VerifySemanticCacheWriteLockHeld();
            if (IsDisposed)
            {
                return;
            }
            var cacheEntry = this.SemanticCache[compileSpecification];
            if (!hasPendingDependencyUpdates && cacheEntry.IsTrusted)
            {
                // This would violate SemanticCacheEntryStalenessState.ThrowIfIncorrect.
                return;
            }

            if (!cacheEntry.HasStale)
            {
                var state = cacheEntry.StalenessState;
                state.HasPendingDependencyUpdates = hasPendingDependencyUpdates;

                if (!hasPendingDependencyUpdates)
                {
                    // Once no updates are pending, compile invalidation dependencies are
                    // re-checked, since they may have been waiting on those updates.
                    state.IsStale = cacheEntry.IsStale
                        || EvaluateIsStaleForCompileInvalidationDependencies(compileSpecification, cacheEntry);
                }

                // A change to stale also invalidates the entry, which spreads to dependers and
                // code callers.
                if (state.IsStale && !cacheEntry.IsStale)
                {
                    UpdateStalenessState(compileSpecification, state, true);
                    InvalidateSemanticCacheEntry(compileSpecification);
                }
                else
                {
                    UpdateStalenessState(compileSpecification, state);
                }
            }

            this.EvaluateAndUpdateTrustedForRecursiveCycles(
                compileSpecification,
                cacheEntry);

            // Re-reads IsTrusted after the cycle check, which may have just set it.
            if (cacheEntry.IsTrusted)
            {
                EvaluateAndUpdateCallersForSelfTrusted(compileSpecification);
            }
        }

        private void EvaluateAndUpdateCallersForSelfTrusted(
            CompileSpecification compileSpecification)
        {
            EvaluateAndUpdateStalenessForDependencyGoingTrusted(
                GetAllCallers(compileSpecification));
        }

        /// <summary>
        /// Worklist over callers: each entry without IsTrusted is re-evaluated; one that gains
        /// IsTrusted queues its callers, otherwise a cycle that gains IsTrusted queues the cycle's
        /// callers, so the update climbs until nothing changes.
        /// </summary>
        private void EvaluateAndUpdateStalenessForDependencyGoingTrusted(
            IEnumerable<CompileSpecification> compileSpecifications)
        {
            var queue = new Queue<CompileSpecification>(compileSpecifications);
            while (queue.Any())
            {
                var compileSpecification = queue.Dequeue();
                var cacheEntry = this.SemanticCache[compileSpecification];
                if (!cacheEntry.IsTrusted)
                {
                    var stateToUpdate = EvaluateStalenessForDependencyGoingTrusted(
                        compileSpecification,
                        cacheEntry);

                    // Invalidates only on a change to stale, so entries already stale are not
                    // invalidated again.
                    if (!cacheEntry.IsStale && stateToUpdate.IsStale)
                    {
                        UpdateStalenessState(compileSpecification, stateToUpdate, true);
                        InvalidateSemanticCacheEntry(compileSpecification);
                    }
                    else
                    {
                        UpdateStalenessState(compileSpecification, stateToUpdate);
                    }

                    if (cacheEntry.IsTrusted)
                    {
                        AppendDistinctCallersToQueue(
                            queue,
                            Enumerable.Repeat(compileSpecification, 1));
                    }
                    else
                    {
                        if (TryEvaluateAndUpdateTrustedForRecursiveCyclesCore(compileSpecification, cacheEntry, out var trustedCycle))
                        {
                            AppendDistinctCallersToQueue(
                                queue,
                                trustedCycle);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects distinct callers and drops those already queued; an item dequeued earlier can
        /// still be added again.
        /// </summary>
        private void AppendDistinctCallersToQueue(Queue<CompileSpecification> queue, IEnumerable<CompileSpecification> compileSpecifications)
        {
            // De-duping on enqueue does not 100% prevent revisiting items, but should be nearly sufficient

            var enqueueOrder = new HashSet<CompileSpecification>();
            foreach (var compileSpecification in compileSpecifications)
            {
                enqueueOrder.AddRange(GetAllCallers(compileSpecification));
            }

            // This should not be necessary due to state updates, but saves revisiting items known to be trusted from before
            foreach (var compileSpecification in queue)
            {
                enqueueOrder.Remove(compileSpecification);
            }

            // Queue order follows the HashSet's enumeration order.
            queue.EnqueueRange(enqueueOrder);
        }

        /// <summary>
        /// Recomputes HasStale and pending updates; IsStale is recalculated only once neither is
        /// set. Example: a dependency without IsTrusted gives HasStale true and leaves IsStale as
        /// it was.
        /// </summary>
        private SemanticCacheEntryStalenessState EvaluateStalenessForDependencyGoingTrusted(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry)
        {
            var state = cacheEntry.StalenessState;
            state.HasStale = AreAnyDependenciesNotTrusted(cacheEntry);
            SetHasPendingDependencyUpdatesOnState(compileSpecification, ref state);

            if (!state.HasStale && !state.HasPendingDependencyUpdates)
            {
                state.IsStale = cacheEntry.IsStale
                    || EvaluateIsStaleForCompileInvalidationDependencies(compileSpecification, cacheEntry);
            }
            return state;
        }

        /// <summary>
        /// Stale when any compile invalidation dependency is out of date; reading the dependee
        /// through SemanticCache can load it from the database.
        /// </summary>
        private bool EvaluateIsStaleForCompileInvalidationDependencies(
            CompileSpecification compileSpecification,
            SemanticCacheEntry cacheEntry)
        {
            foreach (var dependency in cacheEntry.Dependencies.OfType<CompileInvalidationDfirDependency>())
            {
                var dependencyCacheEntry = this.SemanticCache[dependency.DependeeName.ConvertToCompileSpecificationDuringMigration()];
                if (!IsDependencyUpToDate(dependency, dependencyCacheEntry))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the dependency as up to date whenever re-evaluation is suppressed.
        /// </summary>
        private bool IsDependencyUpToDate(CompileInvalidationDfirDependency dependency, SemanticCacheEntry dependencyCacheEntry)
        {
            if (!ShouldReEvaluateIsStaleForCompileInvalidationDependency(dependencyCacheEntry, dependency))
            {
                return true;
            }
            return dependency.IsUpToDateWithRefee(dependencyCacheEntry);
        }

        /// <summary>
        /// Suppressed when the dependee entry has IsTrusted with an Invalid revision, or when the
        /// dependee defers export notifications indefinitely.
        /// </summary>
        private bool
            ShouldReEvaluateIsStaleForCompileInvalidationDependency(SemanticCacheEntry dependencyCacheEntry,
                CompileInvalidationDfirDependency dependency)
        {
            var cacheEntryTrustedButMissing = IsCacheEntryTrustedButMissing(dependencyCacheEntry);
            // If the dependee is deferring export changed notifications we don't want to recompile
            // anything since we don't want to trigger object invalidation.
            var dependeeIsDeferringExportsChangedNotifications
                = IsIndefinitelyDeferringExportsChangedNotifications(dependency.DependeeName.ConvertToCompileSpecificationDuringMigration());
            return !cacheEntryTrustedButMissing && !dependeeIsDeferringExportsChangedNotifications;
        }

        /// <summary>
        /// Matches entries that have IsTrusted and carry SemanticRevisionId.Invalid.
        /// </summary>
        private bool IsCacheEntryTrustedButMissing(SemanticCacheEntry cacheEntry)
        {
            return cacheEntry.IsTrusted
                && cacheEntry.SemanticRevisionId.Equals(SemanticRevisionId.Invalid);
        }

        /// <summary>
        /// Only queries the delegate when the state is neither stale nor HasStale; otherwise the
        /// previous flag is kept.
        /// </summary>
        private void SetHasPendingDependencyUpdatesOnState(
            CompileSpecification compileSpecification,
            ref SemanticCacheEntryStalenessState state)
        {
            if (!(state.IsStale || state.HasStale))
            {
                state.HasPendingDependencyUpdates = this.HasPendingDependencyUpdates(compileSpecification);
            }
        }

        /// <summary>
        /// A pending invalidation makes the entry stale, with the second value false only for
        /// DefinitionLoad; otherwise the checks run in order, revision then signatures then code
        /// dependencies, and stop at the first that finds staleness.
        /// </summary>
        private (bool, bool) EvaluateIsStaleForLoad(Node node, Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            if (node.HasPendingInvalidation)
            {
                // Other cases return the same value twice.
                return (true, node.PendingInvalidation.Mode != CompileInvalidationMode.DefinitionLoad);
            }
            SemanticCacheEntry cacheEntry = node.Entry;
            var isStale = IsRevisionIdOutOfDate(node.Specification, cacheEntry)
                 || cacheEntry.SemanticRevisionId != SemanticRevisionId.InitialValue;
            if (!isStale)
            {
                isStale = AnyChangedSignatureDependenciesForLoad(cacheEntry);
            }
            if (!isStale)
            {
                isStale = AnyChangedCodeDependenciesForLoad(cacheEntry, loadStates);
            }
            return (isStale, isStale);
        }

        /// <summary>
        /// A specification with no revision in the shared tables is never out of date.
        /// </summary>
        private bool IsRevisionIdOutOfDate(CompileSpecification compileSpecification, SemanticCacheEntry cacheEntry)
        {
            if (SemanticCacheService.SharedLookupTables.TryGetRevisionId(compileSpecification, out var compileSpecificationRevisionId)
                && compileSpecificationRevisionId != cacheEntry.SemanticRevisionId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops at the first signature dependency that is no longer up to date.
        /// </summary>
        private bool AnyChangedSignatureDependenciesForLoad(SemanticCacheEntry cacheEntry)
        {
            foreach (var dependencyCompileSpecification in cacheEntry.SignatureDependencies.Keys)
            {
                if (HasStaleSignatureDependency(cacheEntry, dependencyCompileSpecification))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The dependency entry is read first, which can load it, before the signature dependency
        /// lookup.
        /// </summary>
        private bool HasStaleSignatureDependency(SemanticCacheEntry cacheEntry, CompileSpecification dependencyCompileSpecification)
        {
            var dependencyCacheEntry = SemanticCache[dependencyCompileSpecification];
            DfirDependency dependency = null;
            return cacheEntry.SignatureDependencies.TryGetValue(dependencyCompileSpecification, out dependency)
                && !(dependency as CompileInvalidationDfirDependency).IsUpToDateWithRefee(dependencyCacheEntry);
        }

        /// <summary>
        /// Every code dependency must have a load state, otherwise the indexing throws
        /// KeyNotFoundException; in-memory dependencies use the dirty-hierarchy calculation, loaded
        /// ones count only when Calculated and stale, and Unknown ones inside a cycle are ignored.
        /// </summary>
        private bool AnyChangedCodeDependenciesForLoad(SemanticCacheEntry cacheEntry, Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            foreach (var dependencyCompileSpecification in cacheEntry.CodeDependencies.Select(d => d.DependeeName.ConvertToCompileSpecificationDuringMigration()))
            {
                var loadState = loadStates[dependencyCompileSpecification];
                switch (loadState.LoadResult)
                {
                    case CacheEntryLoadResult.AlreadyExistsInCache:
                        {
                            if (IsDirtyCodeDependencyHierarchy(dependencyCompileSpecification, loadStates))
                            {
                                return true;
                            }
                        }
                        break;
                    case CacheEntryLoadResult.ReadSuccessfullyFromDatabase:
                    case CacheEntryLoadResult.ReadFailedFromDatabase:
                        {
                            if (loadState.IsStaleCalculation == LoadIsStaleCalculation.Calculated
                                && _cacheEntries[dependencyCompileSpecification].Entry.IsStale)
                            {
                                return true;
                            }
                        }
                        break;
                    default:
                        // Guards against an added CacheEntryLoadResult value.
                        throw new NotImplementedException($"AnyChangedCodeDependencies encountered unknown loadresult {loadState.LoadResult}");
                }
            }
            return false;
        }

        /// <summary>
        /// The result is memoized in loadStates, so each in-memory hierarchy is calculated at most
        /// once per load.
        /// </summary>
        private bool IsDirtyCodeDependencyHierarchy(
            CompileSpecification compileSpecification,
            Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            if (loadStates[compileSpecification].CodeDependencyHierarchyDirtyCalculation == CodeDependencyHierarchyDirtyCalculation.Unknown)
            {
                CalculateDirtyCodeDependencyHierarchyCore(compileSpecification, loadStates);
            }
            return loadStates[compileSpecification].CodeDependencyHierarchyDirtyCalculation == CodeDependencyHierarchyDirtyCalculation.IsDirtyCodeDependencyHierarchy;
        }

        /// <summary>
        /// May be reached for specifications not yet in loadStates, which are added as already in
        /// memory; dirty when invalidated outside model load or out of date, otherwise decided from
        /// code dependencies. The memo is written only while still Unknown, and a dirty result is
        /// pushed to code callers.
        /// </summary>
        private CodeDependencyHierarchyDirtyCalculation CalculateDirtyCodeDependencyHierarchyCore(
            CompileSpecification compileSpecification,
            Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            var cacheEntry = _cacheEntries[compileSpecification].Entry;
            var dirtyCalculation = CodeDependencyHierarchyDirtyCalculation.Unknown;
            if (!loadStates.TryGetValue(compileSpecification, out var loadState))
            {
                loadState = new CacheEntryLoadState(
                    CacheEntryLoadResult.AlreadyExistsInCache,
                    LoadIsStaleCalculation.Calculated,
                    dirtyCalculation);
                loadStates[compileSpecification] = loadState;
            }

            if (WasInvalidatedExcludingForModelLoad(cacheEntry, compileSpecification)
                || IsRevisionIdOutOfDate(compileSpecification, cacheEntry))
            {
                dirtyCalculation = CodeDependencyHierarchyDirtyCalculation.IsDirtyCodeDependencyHierarchy;
            }

            if (dirtyCalculation != CodeDependencyHierarchyDirtyCalculation.IsDirtyCodeDependencyHierarchy)
            {
                dirtyCalculation = CalculateDirtyCodeDependencyHierarchyBasedOnDependencies(cacheEntry, loadStates);
            }

            // Uses the copy taken before recursion; results are written back because the struct
            // held in the dictionary is a copy.
            if (loadState.CodeDependencyHierarchyDirtyCalculation == CodeDependencyHierarchyDirtyCalculation.Unknown)
            {
                loadState.CodeDependencyHierarchyDirtyCalculation = dirtyCalculation;
                loadStates[compileSpecification] = loadState;
                if (dirtyCalculation == CodeDependencyHierarchyDirtyCalculation.IsDirtyCodeDependencyHierarchy)
                {
                    SetCodeCallersIsDirtyCodeDependencyHierarchy(compileSpecification, loadStates);
                }
            }
            return dirtyCalculation;
        }

        /// <summary>
        /// Passes a dirty result up to code callers, since a dirty dependency makes every caller
        /// hierarchy dirty.
        /// </summary>
        private void SetCodeCallersIsDirtyCodeDependencyHierarchy(
            CompileSpecification compileSpecification,
            Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            foreach (var codeCaller in GetCodeCallers(compileSpecification))
            {
                SetIsDirtyCodeDependencyHierarchyRecursive(codeCaller, loadStates);
            }
        }

        /// <summary>
        /// Only callers that were already in memory and not yet dirty are marked, which also ends
        /// recursion through cycles.
        /// </summary>
        private void SetIsDirtyCodeDependencyHierarchyRecursive(
            CompileSpecification compileSpecification,
            Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            if (loadStates.TryGetValue(compileSpecification, out var loadState)
                && loadState.LoadResult == CacheEntryLoadResult.AlreadyExistsInCache
                && loadState.CodeDependencyHierarchyDirtyCalculation != CodeDependencyHierarchyDirtyCalculation.IsDirtyCodeDependencyHierarchy)
            {
                loadState.CodeDependencyHierarchyDirtyCalculation = CodeDependencyHierarchyDirtyCalculation.IsDirtyCodeDependencyHierarchy;
                loadStates[compileSpecification] = loadState;
                SetCodeCallersIsDirtyCodeDependencyHierarchy(compileSpecification, loadStates);
            }
        }

        /// <summary>
        /// Any dirty dependency gives dirty at once; not dirty requires every dependency to be
        /// known not dirty. Example: not dirty and Unknown gives Unknown; two not dirty give not
        /// dirty; no code dependencies give not dirty.
        /// </summary>
        private CodeDependencyHierarchyDirtyCalculation CalculateDirtyCodeDependencyHierarchyBasedOnDependencies(SemanticCacheEntry cacheEntry, Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            var dirtyCalculation = CodeDependencyHierarchyDirtyCalculation.Unknown;

            var unknownDirtyCalculation = false;

            foreach (var dependencyCompileSpecification in cacheEntry.CodeDependencies.Select(d => d.DependeeName.ConvertToCompileSpecificationDuringMigration()))
            {
                var dependencyDirtyCalculation = CalculateDirtyCodeDependencyHierarchyRecursive(dependencyCompileSpecification, loadStates);
                if (dependencyDirtyCalculation == CodeDependencyHierarchyDirtyCalculation.IsDirtyCodeDependencyHierarchy)
                {
                    dirtyCalculation = CodeDependencyHierarchyDirtyCalculation.IsDirtyCodeDependencyHierarchy;
                    break;
                }
                else if (dependencyDirtyCalculation == CodeDependencyHierarchyDirtyCalculation.Unknown)
                {
                    unknownDirtyCalculation = true;
                }
            }

            if (dirtyCalculation == CodeDependencyHierarchyDirtyCalculation.Unknown
                && !unknownDirtyCalculation)
            {
                dirtyCalculation = CodeDependencyHierarchyDirtyCalculation.IsNotDirtyCodeDependencyHierarchy;
            }

            return dirtyCalculation;
        }

        /// <summary>
        /// A specification already recorded returns its memo, which is Unknown while its
        /// calculation is still in progress on a cycle.
        /// </summary>
        private CodeDependencyHierarchyDirtyCalculation CalculateDirtyCodeDependencyHierarchyRecursive(
            CompileSpecification compileSpecification,
            Dictionary<CompileSpecification, CacheEntryLoadState> loadStates)
        {
            if (loadStates.TryGetValue(compileSpecification, out var loadState))
            {
                return loadState.CodeDependencyHierarchyDirtyCalculation;
            }
            return CalculateDirtyCodeDependencyHierarchyCore(compileSpecification, loadStates);
        }

        /// <summary>
        /// Reads each dependency through SemanticCache, which can load it; an entry with no
        /// dependencies returns false.
        /// </summary>
        private bool AreAnyDependenciesNotTrusted(SemanticCacheEntry cacheEntry)
        {
            foreach (var dependencyCompileSpecification in cacheEntry.AllDependencyCompileSpecifications)
            {
                if (!SemanticCache[dependencyCompileSpecification].IsTrusted)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Marks only dependers that have an entry without HasStale and recurses only through them,
        /// so cycles end once every depender is marked.
        /// </summary>
        private void SetDependersHasStaleRecursive(Node node)
        {
            if (node.Dependers.Count == 0)
            {
                return;
            }

            foreach (var depender in node.Dependers)
            {
                if (depender.HasEntry && !depender.Entry.HasStale)
                {
                    var cacheEntryState = depender.Entry.StalenessState;
                    cacheEntryState.HasStale = true;
                    SemanticCache.UpdateStalenessState(depender.Specification, cacheEntryState);
                    SetDependersHasStaleRecursive(depender);
                }
            }
        }

        /// <summary>
        /// The containing service viewed through its interface.
        /// </summary>
        private ISemanticCacheService SemanticCacheService
        {
            get
            {
                return _containingCacheService;
            }
        }

        /// <summary>
        /// Resolved through the service each time it is read.
        /// </summary>
        private ISemanticCache SemanticCache
        {
            get
            {
                return SemanticCacheService.SemanticCache;
            }
        }

        /// <summary>
        /// The service's shared lookup tables, which hold the known specifications and their
        /// revision ids.
        /// </summary>
        private ICompileSharedLookupTables SharedLookupTables
        {
            get
            {
                return SemanticCacheService.SharedLookupTables;
            }
        }

        /// <summary>
        /// The override wins whenever it is set.
        /// </summary>
        private HasPendingDependencyUpdatesFunction HasPendingDependencyUpdates
        {
            get
            {
                return _hasPendingDependencyUpdatesOverride ?? _hasPendingDependencyUpdates;
            }
        }

        /// <summary>
        /// The override wins whenever it is set.
        /// </summary>
        private IsIndefinitelyDeferringExportsChangedNotifications IsIndefinitelyDeferringExportsChangedNotifications
        {
            get
            {
                return _isIndefinitelyDeferringExportsChangedNotificationsOverride ?? _isIndefinitelyDeferringExportsChangedNotifications;
            }
        }

        /// <summary>
        /// Lists each node that has an entry with its staleness and one line per dependency; nodes
        /// without entries are left out.
        /// </summary>
        private string PrintSemanticCacheStalenessStates()
        {
            var toLog = ":::SemanticCache state::: \n";
            foreach (var cacheEntry in _cacheEntries)
            {
                if (cacheEntry.Value.HasEntry)
                {
                    var staleString = SemanticCacheEntryHelpers.PrintStalenessToDebugString(cacheEntry.Value.Entry);
                    toLog += $"{cacheEntry.Key}: {staleString} \n";
                    foreach (var dependency in cacheEntry.Value.Entry.AllDependencyCompileSpecifications)
                    {
                        toLog += $"\t Calls: {dependency}\n";
                    }
                }
            }
            return toLog;
        }

        /// <summary>
        /// Value type held in dictionaries, so every change must be written back to loadStates, as
        /// the update methods do.
        /// </summary>
        private struct CacheEntryLoadState
        {
            public CacheEntryLoadResult LoadResult { get; }
            public LoadIsStaleCalculation IsStaleCalculation { get; set; }
            public CodeDependencyHierarchyDirtyCalculation CodeDependencyHierarchyDirtyCalculation { get; set; }

            public CacheEntryLoadState(CacheEntryLoadResult loadResult, LoadIsStaleCalculation isStaleCalculation)
                : this(loadResult, isStaleCalculation, CodeDependencyHierarchyDirtyCalculation.Unknown)
            {
            }

            public CacheEntryLoadState(CacheEntryLoadResult loadResult, LoadIsStaleCalculation isStaleCalculation, CodeDependencyHierarchyDirtyCalculation codeDependencyHierarchyDirtyCalculation)
            {
                LoadResult = loadResult;
                IsStaleCalculation = isStaleCalculation;
                CodeDependencyHierarchyDirtyCalculation = codeDependencyHierarchyDirtyCalculation;
            }
        }

        /// <summary>
        /// Unknown marks IsStale not yet settled, for example inside a dependency cycle.
        /// </summary>
        private enum LoadIsStaleCalculation
        {
            Unknown,
            Calculated
        }

        /// <summary>
        /// Records where an entry came from during one load.
        /// </summary>
        private enum CacheEntryLoadResult
        {
            AlreadyExistsInCache,
            ReadSuccessfullyFromDatabase,
            ReadFailedFromDatabase
        }

        /// <summary>
        /// Unknown covers both not yet calculated and in progress.
        /// </summary>
        private enum CodeDependencyHierarchyDirtyCalculation
        {
            Unknown,
            IsDirtyCodeDependencyHierarchy,
            IsNotDirtyCodeDependencyHierarchy
        }

        /// <summary>
        /// Aggregates the CompileSpecification and related CompileInvalidationMode for all invalidations
        /// that are requested during a lock period so they can be processed later. Each specification will have at most
        /// one entry in the dictionary. If multiple CompileInvalidationModes are recorded for a specification, a
        /// definition load gets overwritten while the other modes do not overwrite anything.
        /// </summary>
        private sealed class AggregatePendingInvalidation
        {
            /// <summary>
            /// Guarded by locking on itself, because invalidations may be recorded without the
            /// write lock.
            /// </summary>
            private readonly Dictionary<CompileSpecification, CompileInvalidationMode> _pendingInvalidation =
                new Dictionary<CompileSpecification, CompileInvalidationMode>();
            /// <summary>
            /// Shared empty result returned when there is nothing to capture.
            /// </summary>
            private static readonly IReadOnlyList<(CompileSpecification, CompileInvalidationMode)> _noInvalidation =
                Array.Empty<(CompileSpecification, CompileInvalidationMode)>();

            /// <summary>
            /// Set by the first capture in a write-lock period and reset on release; it is read and
            /// written outside the dictionary lock.
            /// </summary>
            private bool CapturedInLockPeriod { get; set; }

            /// <summary>
            /// Stores the mode only when there is none yet or ShouldOverrideExisting allows
            /// replacing the current one.
            /// </summary>
            public void RecordInvalidation(CompileSpecification compileSpecification, CompileInvalidationMode mode)
            {
                lock (_pendingInvalidation)
                {
                    if (ShouldOverwriteExisting(compileSpecification, mode))
                    {
                        _pendingInvalidation[compileSpecification] = mode;
                    }
                }
            }

            private bool ShouldOverwriteExisting(CompileSpecification compileSpecification, CompileInvalidationMode mode)
            {
                if (!_pendingInvalidation.TryGetValue(compileSpecification, out var existingMode))
                {
                    return true;
                }
                return ShouldOverrideExisting(mode, existingMode);
            }

            /// <summary>
            /// Example: existing None accepts any mode; existing DefinitionLoad is replaced by
            /// InvalidateDfir; existing InvalidateDfir is kept when DefinitionLoad arrives.
            /// </summary>
            public static bool ShouldOverrideExisting(CompileInvalidationMode mode, CompileInvalidationMode existingMode)
            {
                // No existing value implies everything overrides.
                if (existingMode == CompileInvalidationMode.None)
                {
                    return true;
                }
                // Any other mode overrides a definition load.
                if (existingMode == CompileInvalidationMode.DefinitionLoad && mode != CompileInvalidationMode.DefinitionLoad)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Drops a queued request for one specification.
            /// </summary>
            public void OnRemoved(CompileSpecification specification)
            {
                lock (_pendingInvalidation)
                {
                    _pendingInvalidation.Remove(specification);
                }
            }

            /// <summary>
            /// Returns everything queued and empties the queue, at most once per lock period; the
            /// flag is set even when the queue is empty, so later requests wait for the next
            /// period.
            /// </summary>
            public IReadOnlyList<(CompileSpecification, CompileInvalidationMode)> CaptureAndRemoveAll()
            {
                if (CapturedInLockPeriod)
                {
                    return _noInvalidation;
                }
                CapturedInLockPeriod = true;

                lock (_pendingInvalidation)
                {
                    if (_pendingInvalidation.Count == 0)
                    {
                        return _noInvalidation;
                    }

                    // The snapshot is built before clearing so the caller can use it outside the
                    // lock.
                    var invalidations = new (CompileSpecification, CompileInvalidationMode)[_pendingInvalidation.Count];
                    var index = 0;
                    foreach (var key in _pendingInvalidation.Keys)
                    {
                        invalidations[index] = (key, _pendingInvalidation[key]);
                        index++;
                    }
                    _pendingInvalidation.Clear();
                    return invalidations;
                }
            }

            /// <summary>
            /// Resetting the flag lets the next lock period capture again.
            /// </summary>
            public void OnReleasingWriteLock()
            {
                Reset();
            }

            private void Reset()
            {
                CapturedInLockPeriod = false;
            }

            /// <summary>
            /// Only resets the capture flag; queued requests remain.
            /// </summary>
            public void Clear()
            {
                Reset();
            }
        }

        /// <summary>
        /// None means not visited in the current pass, Processing means its own mode was consumed,
        /// and Completed means HierarchyHasPendingInvalidation has checked it.
        /// </summary>
        private enum PendingInvalidationState
        {
            None,
            Processing,
            Completed
        }

        /// <summary>Node allows for lookups to traverse only the subset of the full entry hierarchy that is present in the cache.</summary>
        private sealed class Node
        {
            /// <summary>
            /// Shared empty list so nodes without dependencies or dependers allocate nothing.
            /// </summary>
            private static readonly IReadOnlyList<Node> _emptyNodesList = Array.Empty<Node>();

            private readonly CompileSemanticCache _cache;
            /// <summary>
            /// Null until an entry is assigned; HasEntry reflects this.
            /// </summary>
            private SemanticCacheEntry _entry = null;
            /// <summary>
            /// Created lazily the first time another node adds this one as a dependency.
            /// </summary>
            private HashSet<Node> _dependers = null;
            /// <summary>
            /// Stored by value and reached through the ref property, so changes apply to this
            /// node's copy.
            /// </summary>
            private PendingInvalidation _pendingInvalidation;

            public CompileSpecification Specification { get; }

            public SemanticCacheEntry Entry
            {
                get => _entry;
                // Old edges are removed before the swap and new ones built after it, so dependency
                // nodes always point back only to this node's current entry.
                set
                {
                    RemoveDependencies();
                    var oldEntry = _entry;
                    _entry = value;
                    _cache.UpdateLookupTables(Specification, oldEntry, value);
                    UpdateDependencies();
                }
            }
            public bool HasEntry => Entry != null;

            /// <summary>
            /// Returned by ref; copying it into a plain local and changing the copy leaves the node
            /// unchanged.
            /// </summary>
            public ref PendingInvalidation PendingInvalidation => ref _pendingInvalidation;

            public bool HasPendingInvalidationDependency
            {
                get => this.PendingInvalidation.HasPendingInvalidationDependency;
                set => this.PendingInvalidation.HasPendingInvalidationDependency = value;
            }

            public bool HasPendingInvalidation => this.PendingInvalidation.HasPendingInvalidation;

            /// <summary>Immediate out edges.</summary>
            public IReadOnlyList<Node> Dependencies { get; private set; } = _emptyNodesList;

            /// <summary>Immediate in edges.</summary>
            public IReadOnlyCollection<Node> Dependers => _dependers ?? (IReadOnlyCollection<Node>)_emptyNodesList;

            /// <summary>
            /// The pending-invalidation struct gets a back-reference to this node so it can reach
            /// dependers and dependencies.
            /// </summary>
            public Node(CompileSpecification specification, CompileSemanticCache cache)
            {
                Specification = specification;
                _cache = cache;
                _pendingInvalidation = new PendingInvalidation(this);
            }

            /// <summary>
            /// Removes this node from each dependency's depender set and clears its pending
            /// dependency flag.
            /// </summary>
            private void RemoveDependencies()
            {
                for (int count = Dependencies?.Count ?? 0, i = 0; i < count; i++)
                {
                    var node = Dependencies[i];
                    node.GetOrCreateDependersSet().Remove(this);
                }
                Dependencies = _emptyNodesList;
                this.PendingInvalidation.OnDependenciesRemoved();
            }

            /// <summary>
            /// An entry with no dependencies leaves the node with none; otherwise nodes are created
            /// for each dependency specification and the pending dependency flag is recomputed from
            /// them.
            /// </summary>
            private void UpdateDependencies()
            {
                if (Entry == null || !Entry.Dependencies.Any())
                {
                    Dependencies = _emptyNodesList;
                    return;
                }

                var dependencies = new List<Node>();
                foreach (var specification in Entry.AllDependencyCompileSpecifications)
                {
                    var node = _cache.GetOrCreateNode(specification);
                    dependencies.Add(node);
                    node.GetOrCreateDependersSet().Add(this);
                }
                Dependencies = dependencies;
                this.PendingInvalidation.OnDependenciesUpdated();
            }

            /// <summary>
            /// Creates the set on first use.
            /// </summary>
            private HashSet<Node> GetOrCreateDependersSet()
            {
                return _dependers ?? (_dependers = new HashSet<Node>());
            }
        }

        /// <summary>
        /// Holds the pending invalidation state of a node: the pending CompileInvalidationMode, the processing state and
        /// whether any dependency in its hierarchy has a pending invalidation.
        /// </summary>
        private struct PendingInvalidation
        {
            /// <summary>
            /// Back-reference to the owning node, used to walk its dependers and dependencies.
            /// </summary>
            private readonly Node _node;

            public PendingInvalidationState State { get; set; }
            public CompileInvalidationMode Mode { get; private set; }
            public bool HasPendingInvalidationDependency { get; set; }
            public bool HasPendingInvalidation => Mode != CompileInvalidationMode.None;

            public PendingInvalidation(Node node)
            {
                _node = node;
                State = PendingInvalidationState.None;
                Mode = CompileInvalidationMode.None;
                HasPendingInvalidationDependency = false;
            }

            /// <summary>
            /// Used when applying the pending mode: it marks the visit and empties the mode in one
            /// step.
            /// </summary>
            public CompileInvalidationMode RemoveForProcessing()
            {
                State = PendingInvalidationState.Processing;
                var mode = Mode;
                Mode = CompileInvalidationMode.None;
                return mode;
            }

            /// <summary>
            /// Merges with the rule ShouldOverrideExisting uses; dependers are marked only when the
            /// first mode arrives, since later replacements find them already marked.
            /// </summary>
            public void Update(CompileInvalidationMode mode)
            {
                var existingMethod = Mode;
                if (AggregatePendingInvalidation.ShouldOverrideExisting(mode, existingMethod))
                {
                    Mode = mode;
                    if (existingMethod == CompileInvalidationMode.None)
                    {
                        SetDependersHavePendingInvalidationDependency();
                    }
                }
            }

            /// <summary>
            /// Marks immediate dependers, and each passes the flag on to its own dependers.
            /// </summary>
            private void SetDependersHavePendingInvalidationDependency()
            {
                if (_node.Dependers.Count == 0)
                {
                    return;
                }
                foreach (var depender in _node.Dependers)
                {
                    depender.PendingInvalidation.SetHasPendingInvalidationDependency(true);
                }
            }

            /// <summary>
            /// Returns early when the value is unchanged, which stops propagation at nodes already
            /// marked and ends cycles; setting false is not propagated.
            /// </summary>
            private void SetHasPendingInvalidationDependency(bool hasPendingInvalidationDependency)
            {
                if (HasPendingInvalidationDependency == hasPendingInvalidationDependency)
                {
                    return;
                }
                HasPendingInvalidationDependency = hasPendingInvalidationDependency;
                if (HasPendingInvalidationDependency)
                {
                    SetDependersHavePendingInvalidationDependency();
                }
            }

            /// <summary>
            /// Clears only the mode; State and the dependency flag are kept.
            /// </summary>
            public void Clear()
            {
                Mode = CompileInvalidationMode.None;
            }

            public void OnDependenciesRemoved()
            {
                HasPendingInvalidationDependency = false;
                // We don't propagate in this case because the dependenct that contains this is getting reset.
            }

            /// <summary>
            /// Recomputes the flag from the new dependencies and propagates it when it becomes
            /// true.
            /// </summary>
            public void OnDependenciesUpdated()
            {
                SetHasPendingInvalidationDependency(CalculateHasPendingInvalidationDependency());
            }

            /// <summary>
            /// Looks only at immediate dependencies, relying on their own flags to cover deeper
            /// levels.
            /// </summary>
            private bool CalculateHasPendingInvalidationDependency()
            {
                var dependencies = _node.Dependencies;
                for (int count = dependencies.Count, i = 0; i < count; i++)
                {
                    var dependency = dependencies[i];
                    if (dependency.HasPendingInvalidation || dependency.HasPendingInvalidationDependency)
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
