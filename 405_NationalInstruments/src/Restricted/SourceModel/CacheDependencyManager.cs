/*
 * Runs two recursive walks over dependencies that share one manager per InitializationToken:
 * signature validation of cached dependencies, and initialization of required dependencies.
 * GetManager finds or attaches the manager on the token, so nested calls with the same token share
 * its stacks, sets and records. Validation pushes each service and then each of its dependencies
 * on an active stack. A dependency is skipped when it points back to a visited service, reported
 * invalid when its target is already initializing or its signature fails, and the recorded
 * revisits are revalidated once the outermost service finishes. Initialization builds a tree of
 * per-envoy records linked to the record that depends on them, awaits their init tasks, and sends
 * completion notices up the chain for cycles so that waiting does not deadlock.
 */
using System;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Globalization;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Drives validation and initalization of cached dependencies.
    /// </summary>
    sealed class CacheDependencyManager
    {
        /// <summary>
        /// Reassigned by every GetManager call; passed to ValidateExportedSignatureAsync and to
        /// each dependency's InitializeAsync.
        /// </summary>
        NationalInstruments.Core.InitializationToken _token;
        /// <summary>
        /// Built once, by the first validation call on this manager; later calls reuse it and
        /// ignore their own factory.
        /// </summary>
        DependencyValidationCallbacks _callbacks;

        /// <summary>
        /// Dependency is null while the service is on the stack but none of its dependencies is
        /// being checked.
        /// </summary>
        [DebuggerDisplay("{GetDebugString()}")]
        private struct ValidationPair
        {
            public ValidationPair(BasicCacheService service, ISignatureImpactingCachedDependency dependency)
            {
                Service = service;
                Dependency = dependency;
            }

            public BasicCacheService Service { get; }

            public ISignatureImpactingCachedDependency Dependency { get; }

            private string GetDebugString()
            {
                return FormattableString.Invariant($"Service: {EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(Service.AssociatedEnvoy)} -> Dependency: {Dependency.TargetName}");
            }
        }

        /// <summary>
        /// The top entry is the innermost service being validated. Because ValidationPair is
        /// immutable, changing the dependency slot means popping the top entry and pushing a new
        /// one.
        /// </summary>
        private class ActiveValidationStack : IEnumerable<ValidationPair>
        {
            private readonly Stack<ValidationPair> _activeValidationStack = new Stack<ValidationPair>();

            public int Depth => _activeValidationStack.Count;

            public BasicCacheService ServiceUnderValidation
            {
                get
                {
                    // Returns null when the stack is empty, so callers see no current service.
                    if (_activeValidationStack?.Count > 0)
                    {
                        return _activeValidationStack.Peek().Service;
                    }

                    return null;
                }
            }

            public ISignatureImpactingCachedDependency DependencyUnderValidation
            {
                get
                {
                    if (_activeValidationStack?.Count > 0)
                    {
                        return _activeValidationStack.Peek().Dependency;
                    }

                    return null;
                }
            }

            public void PushServiceUnderValidation(BasicCacheService service)
            {
                _activeValidationStack.Push(new ValidationPair(service, null));
            }

            public void PushDependencyUnderValidation(ISignatureImpactingCachedDependency dependency)
            {
                // Only one dependency per service may be active at a time; the error is logged and
                // the new dependency still replaces the old one.
                if (DependencyUnderValidation != null)
                {
                    Log.ReportError(1172487028u, "There only only be a single active dependency under validation for a given item");
                }

                var service = ServiceUnderValidation;
                // Replaces the top entry in place, keeping its service. This needs a non-empty
                // stack, since Stack.Pop throws on an empty one.
                _activeValidationStack.Pop();
                _activeValidationStack.Push(new ValidationPair(service, dependency));
            }

            public void PopDependencyUnderValidation()
            {
                var service = ServiceUnderValidation;
                // Puts back an entry with a null dependency, so the same service stays on top for
                // its next dependency.
                _activeValidationStack.Pop();
                _activeValidationStack.Push(new ValidationPair(service, null));
            }

            public void PopServiceUnderValidation()
            {
                _activeValidationStack.Pop();
            }

            /// <summary>
            /// Stack enumerates from top to bottom, so the innermost pair comes first and the
            /// outermost service comes last.
            /// </summary>
            public IEnumerator<ValidationPair> GetEnumerator() => _activeValidationStack.GetEnumerator();

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        private readonly ActiveValidationStack _serviceValidationStack = new ActiveValidationStack();

        /// <summary>
        /// Every service validated by this manager is added here and never removed, so a later
        /// dependency on any of them, finished or not, counts as a revisit.
        /// </summary>
        private readonly HashSet<BasicCacheService> _visitedServicesForValidation = new HashSet<BasicCacheService>();

        /// <summary>
        /// Pairs from the active stack that reached a service seen before;
        /// CompleteDependencyValidationAsync replays them when the stack empties.
        /// </summary>
        private readonly List<ValidationPair> _servicesRequiringRevalidation = new List<ValidationPair>();

        /// <summary>
        /// One node of the initialization tree. DependentRecord is the record that added this envoy
        /// as a dependency, and it is null for the root.
        /// </summary>
        [DebuggerDisplay("{GetDebugString()}")]
        private class EnvoyDependencyInitRecord
        {
            private CacheDependencyManager _manager;

            /// <summary>
            /// Envoys already recorded elsewhere that this record's dependencies pointed to; each
            /// gets a completion notice sent upward.
            /// </summary>
            private HashSet<Envoy> _detectedCycleRoots;
            private readonly Envoy _envoy;
            private readonly EnvoyDependencyInitRecord _dependentRecord;
            /// <summary>
            /// Keyed by target envoy, so a second dependency on the same envoy would replace the
            /// first status.
            /// </summary>
            private Dictionary<Envoy, DependencyInitStatus> _dependencyInitTasks;

            public EnvoyDependencyInitRecord(CacheDependencyManager manager, Envoy envoy, EnvoyDependencyInitRecord dependentRecord)
            {
                _envoy = envoy;
                _manager = manager;
                _dependentRecord = dependentRecord;
            }

            public Envoy Envoy => _envoy;
            public EnvoyDependencyInitRecord DependentRecord => _dependentRecord;
            public bool IsRootRecord => _dependentRecord == null;

            public void RecordDetectedCycle(Envoy cycleRoot)
            {
                if (IsRootRecord)
                {
                    // The error is only logged; the cycle root is still recorded.
                    Log.ReportError(3542713410u, "The root should never detect cycles");
                }

                _detectedCycleRoots = _detectedCycleRoots ?? new HashSet<Envoy>();
                _detectedCycleRoots.Add(cycleRoot);
            }

            public void AddDependencyInitTask(Dependency dependency, Envoy itemFromDependency)
            {
                _dependencyInitTasks = _dependencyInitTasks ?? new Dictionary<Envoy, DependencyInitStatus>();
                _dependencyInitTasks[itemFromDependency] = new DependencyInitStatus(dependency, itemFromDependency, _manager);
            }

            /// <summary>
            /// First waits for every dependency's init task, which starts any that have not begun.
            /// Then, for each cycle root, it tells the parent that this envoy is done apart from
            /// that cycle, which lets ancestors stop waiting on the cyclic path.
            /// </summary>
            public async Task DoInitializeDependenciesAsync()
            {
                if (_dependencyInitTasks != null)
                {
                    await Task.WhenAll(_dependencyInitTasks.Values.Select(initStatus => initStatus.InitTask));
                }

                if (_detectedCycleRoots != null)
                {
                    foreach (var cycleRoot in _detectedCycleRoots)
                    {
                        await _dependentRecord.NotifyCompleteExceptForCycleAsync(_envoy, cycleRoot);
                    }
                }
            }

            /// <summary>
            /// Asserts that every dependency other than the one targeting except's envoy has
            /// finished. It then walks up to the parent only when this record saw cycles, passing
            /// itself as the entry the parent should skip.
            /// </summary>
            public void DoOnCompleteSanityCheck(EnvoyDependencyInitRecord except)
            {
                if (_dependencyInitTasks != null)
                {
                    foreach (var status in _dependencyInitTasks.Values)
                    {
                        if (status.ItemFromDependency != except.Envoy)
                        {
                            Log.Assert(2657879924u, status.IsComplete, "Notified of complete before all dependencies complete");
                        }
                    }
                }

                if (!IsRootRecord && _detectedCycleRoots != null)
                {
                    _dependentRecord.DoOnCompleteSanityCheck(this);
                }
            }

            /// <summary>
            /// Marks the child's status as done. If all siblings are done, it forwards the notice
            /// up unless the parent is the cycle root; otherwise it waits for the remaining tasks
            /// and retries. For example, with chain R→A→B and B depending on R, B notifies A, and A
            /// stops there because A's parent is R.
            /// </summary>
            private async Task NotifyCompleteExceptForCycleAsync(Envoy dependency, Envoy cycleRoot)
            {
                _dependencyInitTasks[dependency].MarkCompleteExceptForCycles();

                if (_dependencyInitTasks.Values.All(t => t.IsComplete))
                {
                    if (!IsRootRecord && _dependentRecord.Envoy != cycleRoot)
                    {
                        await _dependentRecord.NotifyCompleteExceptForCycleAsync(_envoy, cycleRoot);
                    }
                }
                else
                {
                    await Task.WhenAll(_dependencyInitTasks.Values.Select(its => its.InitTask));
                    // The retry marks the same entry again and now sees every status done, so it
                    // goes on to forward the notice.
                    await NotifyCompleteExceptForCycleAsync(dependency, cycleRoot);
                }
            }

            private string GetDebugString()
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}: {1} dependencies", _envoy, _dependencyInitTasks == null ? 0 : _dependencyInitTasks.Count);
            }
        }

        /// <summary>
        /// Tracks one dependency's initialization. The task starts lazily and can be forced to
        /// finished when a cycle makes its real task unsafe to wait on.
        /// </summary>
        [DebuggerDisplay("{GetDebugString()}")]
        private class DependencyInitStatus
        {
            private Task _initTask;
            private bool _completeExceptForCycles;
            private readonly Envoy _envoyFromDependency;
            private readonly Dependency _dependency;
            private readonly CacheDependencyManager _manager;

            public DependencyInitStatus(Dependency dependency, Envoy envoyFromDependency, CacheDependencyManager manager) : this(dependency, envoyFromDependency, null, manager, false)
            {
            }

            private DependencyInitStatus(Dependency dependency, Envoy envoyFromDependency, Task initTask, CacheDependencyManager manager, bool completeExceptForCycles)
            {
                _initTask = initTask;
                _dependency = dependency;
                _manager = manager;
                _envoyFromDependency = envoyFromDependency;
                _completeExceptForCycles = completeExceptForCycles;
            }

            public Task InitTask
            {
                get
                {
                    // The task is created on first read, so initialization starts when
                    // DoInitializeDependenciesAsync or a notice first awaits it.
                    if (_initTask == null)
                    {
                        var t = _doInitializeDependencyAsync(_manager, _dependency);
                        _initTask = _initTask ?? t;
                    }
                    return _initTask;
                }
            }

            public Envoy ItemFromDependency => _envoyFromDependency;

            public void MarkCompleteExceptForCycles()
            {
                if (_dependency == null)
                {
                    Log.ReportError(2941558158u, "State is not correct");
                }

                _completeExceptForCycles = true;
                // Swapping in a completed task makes later Task.WhenAll calls over InitTask stop
                // waiting on this dependency.
                _initTask = AsyncHelpers.CompletedTask;
            }

            /// <summary>
            /// A status that was never started and never marked counts as incomplete.
            /// </summary>
            public bool IsComplete => _initTask == null ? _completeExceptForCycles : _initTask.IsCompleted || _completeExceptForCycles;

            private string GetDebugString()
            {
                return string.Format(CultureInfo.InvariantCulture, "{0} - {1}", _dependency, IsComplete ? "Complete" : "Incomplete");
            }
        }

        /// <summary>
        /// Shared by every initialization call on the same token and guarded by locking the
        /// dictionary itself. Its keys also tell validation which targets are already loading.
        /// </summary>
        private readonly Dictionary<Envoy, EnvoyDependencyInitRecord> _visitedEnvoysForInitialization = new Dictionary<Envoy, EnvoyDependencyInitRecord>();

        /// <summary>
        /// Starts InitializeAsync on the selected export with the manager's token, or returns a
        /// completed task when no export is selected.
        /// </summary>
        private static readonly Func<CacheDependencyManager, Dependency, Task>
            _doInitializeDependencyAsync = (CacheDependencyManager initializer, Dependency dependency) =>
            {
                return dependency.SelectedDependencyTargetExport?.InitializeAsync(initializer._token) ?? AsyncHelpers.CompletedTask;
            };

        /// <summary>
        /// Instances come only from GetManager, which attaches each one to its token.
        /// </summary>
        private CacheDependencyManager()
        {
        }

        /// <summary>
        /// Performs validation of dependencies. Recursively validates all dependency chains up to a given root cacheService
        /// </summary>
        /// <returns>Task that completes when the targets of all recursive dependencies have been validated</returns>
        public static async Task ValidateCachedDependenciesAsync(BasicCacheService cacheService, NationalInstruments.Core.InitializationToken progressToken, IEnumerable<ISignatureImpactingCachedDependency> dependencies, Func<DependencyValidationCallbacks> makeCallbacks)
        {
            // Nested validations triggered with the same token get this same manager, so the stack
            // and visited set span the whole recursion.
            var manager = GetManager(progressToken);

            if (manager._callbacks == null)
            {
                var pc = makeCallbacks();
                // The callbacks object is shared, and its ProgressToken is reassigned whenever a
                // new manager adopts it, including during revalidation.
                pc.ProgressToken = manager._token;
                manager._callbacks = pc;
            }

            // A repeated service is logged as an error, but validation still continues.
            if (!manager._visitedServicesForValidation.Add(cacheService))
            {
                Log.ReportError(2252028631u, "should never visit the same item twice - indicates cycle");
            }

            // Pushed before the callback so CacheServiceUnderValidation already returns this
            // service inside it.
            manager._serviceValidationStack.PushServiceUnderValidation(cacheService);
            await manager._callbacks.OnBeginDependencyValidationAsync(cacheService);

            // OfType also drops null entries from the sequence.
            await manager.ValidateCachedDependenciesCoreAsync(dependencies.OfType<ISignatureImpactingCachedDependency>());
        }

        private BasicCacheService CacheServiceUnderValidation => _serviceValidationStack.ServiceUnderValidation;

        private async Task ValidateCachedDependenciesCoreAsync(IEnumerable<ISignatureImpactingCachedDependency> dependencies)
        {
            bool allDependenciesAreValid = true;

            try
            {
                foreach (var dependency in dependencies)
                {
                    _serviceValidationStack.PushDependencyUnderValidation(dependency);

                    try
                    {
                        // A revisited target is skipped entirely: it is neither checked nor
                        // counted as invalid.
                        if (!(await DetectAndRecordCycleAsync(dependency)))
                        {
                            DependencyTracing.Trace(CacheServiceUnderValidation, "Beginning validation of dependency to " + dependency.TargetName.Last);

                            // dependency is already loading, consider the dependency in error
                            if (await DependencyIsAlreadyLoadingAsync(dependency) || !await dependency.ValidateExportedSignatureAsync(_token))
                            {
                                // The short-circuit means a target that is already loading never
                                // has its signature checked.
                                allDependenciesAreValid = false;
                                await _callbacks.OnDependencyInvalidatedAsync(CacheServiceUnderValidation, dependency);
                            }
                        }
                    }
                    finally
                    {
                        // Runs on success and on failure, so the stack stays balanced. An
                        // exception still ends the loop through the outer catch, and the remaining
                        // dependencies are then not checked.
                        _serviceValidationStack.PopDependencyUnderValidation();
                    }
                }
            }
            catch (Exception e) when (NationalInstruments.Core.ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                // An exception makes the whole service invalid, but completion still runs below.
                allDependenciesAreValid = false;
                Log.LogError(0xB7601477u, e, "Exception during cached dependency validation for " + EnvoyNameDebugHelper.MakeDebugAbsoluteQualifiedName(CacheServiceUnderValidation?.AssociatedEnvoy));
                DependencyTracing.Trace(CacheServiceUnderValidation, "Exception encountered during cached dependency validation: " + e);
            }

            // Reports the result and pops this service, so it always runs, even after an
            // exception.
            await CompleteDependencyValidationAsync(allDependenciesAreValid);
        }

        private async Task<bool> DependencyIsAlreadyLoadingAsync(ISignatureImpactingCachedDependency dependency)
        {
            // Loading means the target service's envoy already has an init record in this manager.
            var target = await dependency.GetTargetExportAsync();
            if (target is BasicCacheService service && _visitedEnvoysForInitialization.ContainsKey(service.AssociatedEnvoy))
            {
                DependencyTracing.Trace(service, "Already loading, considering the dependency to be invalid");
                return true;
            }

            return false;
        }

        private async Task<bool> DetectAndRecordCycleAsync(ISignatureImpactingCachedDependency dependency)
        {
            var target = await dependency.GetTargetExportAsync();
            BasicCacheService service = target as BasicCacheService;
            // The target was validated earlier in this manager, either still on the stack or
            // already finished.
            if (service != null && _visitedServicesForValidation.Contains(service))
            {
                // Exit immediately if this node has already been visited
                if (service == CacheServiceUnderValidation)
                {
                    // Intentionally no update to _servicesRequiringRevalidation due to Cycle case
                }
                else
                {
                    // Take skips the bottom entry, the outermost service. With stack A, B, C (C on
                    // top), it yields the C and B pairs, each with its active dependency.
                    _servicesRequiringRevalidation.AddRange(_serviceValidationStack.Take(_serviceValidationStack.Depth - 1));
                }

                return true;
            }

            return false;
        }

        private async Task CompleteDependencyValidationAsync(bool allDependenciesAreValid)
        {
            // Called before the pop so the callback receives the service that is finishing.
            await _callbacks.OnDependencyValidationCompleteAsync(CacheServiceUnderValidation, allDependenciesAreValid);
            _serviceValidationStack.PopServiceUnderValidation();

            // Replay waits until the outermost service finishes, when every recorded pair's
            // service has completed its first pass.
            if (_serviceValidationStack.Depth == 0 && _servicesRequiringRevalidation.Count > 0)
            {
                var servicesAndDependenciesToRevalidate = _servicesRequiringRevalidation.ToArray();
                foreach (var serviceAndDependencyToRevalidate in servicesAndDependenciesToRevalidate)
                {
                    // A fresh token gets a fresh manager with an empty visited set, so the
                    // replayed dependency is not caught again as a revisit.
                    var token = new InitializationToken();
                    var dependencyToRevalidate = new[] { serviceAndDependencyToRevalidate.Dependency };
                    await _callbacks.OnBeginRevalidationAsync(serviceAndDependencyToRevalidate.Service, dependencyToRevalidate, token);

                    // Passing the existing callbacks keeps every replay reporting to the same
                    // object.
                    await ValidateCachedDependenciesAsync(serviceAndDependencyToRevalidate.Service, token, dependencyToRevalidate, () => _callbacks);
                }
            }
        }

        private static CacheDependencyManager GetManager(NationalInstruments.Core.InitializationToken progressToken)
        {
            // With a null token, each call creates a new token and so a new manager, and nothing
            // is shared between such calls.
            progressToken = progressToken ?? new NationalInstruments.Core.InitializationToken();

            var existingManager = progressToken.QueryService<CacheDependencyManager>().FirstOrDefault();
            if (existingManager == null)
            {
                existingManager = new CacheDependencyManager();
                progressToken.AttachService(existingManager);
            }

            existingManager._token = progressToken;
            return existingManager;
        }

        /// <summary>
        /// Performs initialization on dependencies that are required for correct functionality
        /// </summary>
        /// <returns>Task that completes when all of the dependencies have completed initialization</returns>
        public static Task InitializeRequiredDependenciesAsync(Envoy forWho, IEnumerable<Dependency> dependencies, NationalInstruments.Core.InitializationToken progressToken)
        {
            CacheDependencyManager manager = GetManager(progressToken);

            // The first call on a token makes forWho the root; a later call for an envoy added as
            // a dependency gets that envoy's existing child record.
            var record = manager.GetOrCreateEnvoyInitRecord(forWho);
            return manager.InitializeDependenciesCoreAsync(record, dependencies);
        }

        private async Task InitializeDependenciesCoreAsync(EnvoyDependencyInitRecord record, IEnumerable<Dependency> dependencies)
        {
            foreach (var dependency in dependencies)
            {
                Envoy envoy = null;
                // The target envoy comes from the selected export when it is an EnvoyService,
                // otherwise from the first qualified target.
                var envoyTarget = dependency.SelectedDependencyTargetExport as EnvoyService;

                if (envoyTarget != null)
                {
                    envoy = envoyTarget.AssociatedEnvoy;
                }
                else
                {
                    envoy = dependency.QualifiedTargets.FirstOrDefault();
                }

                if (envoy == null)
                {
                    // A dependency with no envoy aborts the loop; records already added for
                    // earlier dependencies stay in the dictionary.
                    throw new OperationCanceledException();
                }

                // Only envoys not seen before get a child record and an init task; self
                // references, duplicates and cycles are left to the earlier visit.
                if (!TryDetectDuplicateOrRecordCycle(record, envoy))
                {
                    // This lock uses the same object as the lock in
                    // TryDetectDuplicateOrRecordCycle and GetOrCreateEnvoyInitRecord.
                    lock (_visitedEnvoysForInitialization)
                    {
                        // The child record's parent is the current record, so cycle notices from
                        // that child travel back through it.
                        _visitedEnvoysForInitialization[envoy] = new EnvoyDependencyInitRecord(this, envoy, record);
                        record.AddDependencyInitTask(dependency, envoy);
                    }
                }
            }

            await record.DoInitializeDependenciesAsync();
            record.DoOnCompleteSanityCheck(record);
        }

        /// <summary>
        /// Returns false only for an envoy with no record yet. Otherwise it returns true for a self
        /// reference, for an envoy already added under this same record, and in every other case
        /// records the envoy as a cycle root on this record, including an envoy reached first
        /// through another branch.
        /// </summary>
        private bool TryDetectDuplicateOrRecordCycle(EnvoyDependencyInitRecord record, Envoy item)
        {
            EnvoyDependencyInitRecord deliberateDependentRecord;

            lock (_visitedEnvoysForInitialization)
            {
                // The lock covers only the lookup; the checks below read records that have already
                // been published.
                if (item == null || !_visitedEnvoysForInitialization.TryGetValue(item, out deliberateDependentRecord))
                {
                    return false;
                }
            }

            if (item == record.Envoy)
            {
                // Self references are considered to be fine and always ok
                return true;
            }

            if (deliberateDependentRecord.DependentRecord == record)
            {
                // Can only legitimately be here when a dependency graph has been diamond-ized (ie two separate items have been attached to nodes lower in the graph)
                return true;
            }

            // Otherwise its just a normal cycle case
            record.RecordDetectedCycle(item); // Setup the DAG as if we did init

            return true;
        }

        /// <summary>
        /// Returns the existing record for forWho. A new root is expected only while the dictionary
        /// is empty; otherwise an error is logged and a second root is still created.
        /// </summary>
        private EnvoyDependencyInitRecord GetOrCreateEnvoyInitRecord(Envoy forWho)
        {
            EnvoyDependencyInitRecord record;

            lock (_visitedEnvoysForInitialization)
            {
                if (_visitedEnvoysForInitialization.TryGetValue(forWho, out record))
                {
                    return record;
                }
                else
                {
                    if (_visitedEnvoysForInitialization.Count > 0)
                    {
                        Log.ReportError(2244668217u, "Should only fail to find init record on first call");
                    }

                    record = new EnvoyDependencyInitRecord(this, forWho, null);
                    _visitedEnvoysForInitialization[forWho] = record;
                }
            }

            return record;
        }
    }
}
