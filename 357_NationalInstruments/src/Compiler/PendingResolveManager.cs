using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Tracks, per compile specification and phase, which targets are still unresolved and whether
    /// a linking check is outstanding, and completes waiters once both are clear. All shared state
    /// is guarded by one lock.
    /// </summary>
    internal sealed class PendingResolveManager
    {
        private readonly CompilerService _compilerService;
        private readonly LinkingValidityChecker _linkingValidityChecker;
        private Envoy AssociatedEnvoy => _compilerService.AssociatedEnvoy;
        /// <summary>
        /// Each specification maps to three phase buckets, and a bucket stays null until that phase
        /// is first touched. IsInitialized and the "ignore null" filters depend on that null
        /// meaning "not set up yet".
        /// </summary>
        private readonly Dictionary<CompileSpecification, PhaseBuckets<PendingResolveSet>> _pendingResolveSetsForAllSourceIdentitiesAndPhases = new Dictionary<CompileSpecification, PhaseBuckets<PendingResolveSet>>();
        /// <summary>
        /// At most one completion source exists per specification and phase, so every waiter on the
        /// same pair shares one task. An entry is removed only when it is completed or cancelled.
        /// </summary>
        private readonly Dictionary<CompileSpecificationAndPhase, TaskCompletionSource<bool>> _taskCompletionSourcesToSetWhenPendingResolvesEvaluated = new Dictionary<CompileSpecificationAndPhase, TaskCompletionSource<bool>>();
        private readonly object _pendingResolveManagerLock = new object();
        public PendingResolveManager(CompilerService compilerService, LinkingValidityChecker linkingValidityChecker)
        {
            _compilerService = compilerService;
            _linkingValidityChecker = linkingValidityChecker;
        }
        /// <summary>
        /// Until this is set, a specification with no sets yet counts as pending rather than clear.
        /// That stops waiters from finishing before initialization has calculated its pending
        /// resolves.
        /// </summary>
        private bool IsInitializationComplete { get; set; }
        /// <summary>
        /// Adds a single dependency as Pending Resolve.
        /// </summary>
        /// <param name="dependency">A CompilerQualifiedDependency.</param>
        /// <returns>A boolean indicating if the dependency needs to be resolved.</returns>
        public bool AddDependencyAsPendingResolve(CompilerQualifiedDependency dependency)
        {
            var depender = dependency.SourceIdentity;
            var target = dependency.TargetIdentity;
            var phase = dependency.Phase;
            return AddDependencyAsPendingResolve(depender, target, phase);
        }
        /// <summary>
        /// Adds a single dependency as Pending Resolve.
        /// </summary>
        /// <param name="sourceIdentity">The depender identity.</param>
        /// <param name="targetIdentity">The dependency's identity.</param>
        /// <param name="phase">The dependency's phase.</param>
        /// <returns>A boolean indicating if the dependency needs to be resolved.</returns>
        public bool AddDependencyAsPendingResolve(CompileSpecification sourceIdentity, CompileSpecification targetIdentity, CompilePhase phase)
        {
            lock (_pendingResolveManagerLock)
            {
                // The set is created even when the target is already tracked, so a later check of
                // this phase sees an initialized set.
                var itemsPendingForSet = GetOrCreatePendingResolveForPhase(phase, sourceIdentity);
                if (itemsPendingForSet.AddPendingResolve(targetIdentity))
                {
                    // A newly added unresolved target makes any earlier linking check stale, so it
                    // must run again before waiters are released. A duplicate target returns false
                    // and leaves the flag unchanged.
                    itemsPendingForSet.HasCompletedLinkingCheck = false;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Clears a single dependency as Pending Resolve.
        /// </summary>
        /// <param name="dependency">A CompilerQualifiedDependency.</param>
        public void RemoveDependencyFromPendingResolve(CompilerQualifiedDependency dependency)
        {
            var depender = dependency.SourceIdentity;
            var target = dependency.TargetIdentity;
            var phase = dependency.Phase;
            RemoveDependencyFromPendingResolve(depender, target, phase);
        }
        /// <summary>
        /// Clears a single dependency as Pending Resolve.
        /// </summary>
        /// <param name="sourceIdentity">The depender identity.</param>
        /// <param name="targetIdentity">The dependency's identity.</param>
        /// <param name="phase">The dependency's phase.</param>
        public void RemoveDependencyFromPendingResolve(CompileSpecification sourceIdentity, CompileSpecification targetIdentity, CompilePhase phase)
        {
            lock (_pendingResolveManagerLock)
            {
                if (_pendingResolveSetsForAllSourceIdentitiesAndPhases.TryGetValue(sourceIdentity, out var pendingResolveSetsForParticularPhases))
                {
                    // The bucket may still be null if this phase was never initialized for the
                    // specification, so a removal there does nothing.
                    var set = pendingResolveSetsForParticularPhases[phase];
                    set?.RemovePendingResolves(targetIdentity.ToEnumerable());
                }
            }
        }
        /// <summary>
        /// Updates the Pending Resolves for a particular phase. Adds new dependencies and removes old dependencies.
        /// </summary>
        /// <param name="phase">The compile phase for dependencies to initialize.</param>
        /// <param name="sourceIdentity">The depender identity.</param>
        /// <returns>A DependencySetsAndResolveStatus containing the resolved and unresolved dependencies in the given phase.</returns>
        public DependencySetsAndResolveStatus UpdateCurrentlyKnownPendingResolves(CompilePhase phase, CompileSpecification sourceIdentity)
        {
            lock (_pendingResolveManagerLock)
            {
                // The dependencies are enumerated under the lock so that pruning and re-adding
                // work from one consistent snapshot.
                var qualifiedDependencies = _compilerService.EnumerateDependencies(sourceIdentity, phase);
                if (_pendingResolveSetsForAllSourceIdentitiesAndPhases.TryGetValue(sourceIdentity, out var itemsPendingResolveForAllPhases))
                {
                    var itemsPendingResolveForPhase = itemsPendingResolveForAllPhases[phase];
                    // Targets that are no longer dependencies are dropped first. Otherwise a stale
                    // target would keep the set pending forever.
                    itemsPendingResolveForPhase?.RemovePendingResolvesNotInList(qualifiedDependencies.Select(x => x.TargetIdentity));
                }
                return AddAndResolveDependenciesForEvaluateResolve(phase, sourceIdentity, qualifiedDependencies);
            }
        }
        /// <summary>
        /// Gets a value indicating if the PendingResolveSet for the given CompileSpecification and Phase has been created.
        /// </summary>
        /// <param name="sourceIdentity">The depender identity.</param>
        /// <param name="phase">The dependency's phase.</param>
        /// <returns>A value indicating if the PendingresolveSet has been created.</returns>
        public bool IsInitialized(CompileSpecification sourceIdentity, CompilePhase phase)
        {
            lock (_pendingResolveManagerLock)
            {
                // A specification counts as initialized only for phases whose bucket has been
                // created. Other phases of the same specification can still be null.
                return _pendingResolveSetsForAllSourceIdentitiesAndPhases.TryGetValue(sourceIdentity, out var pendingResolveSetsForParticularPhase) && pendingResolveSetsForParticularPhase[phase] != null;
            }
        }
        /// <summary>
        /// Gets a value indicating if there are Pending Resolves for or before the given <see cref="CompileSpecification"/> and <see cref="CompilePhase"/>.
        /// </summary>
        /// <param name="sourceIdentity">The depender identity.</param>
        /// <param name="phase">The dependency's phase.</param>
        /// <returns>bool indicating there are Pending Resolves for or before the given <see cref="CompileSpecification"/> and <see cref="CompilePhase"/></returns>
        public bool HasPendingResolvesOrLinkingCheck(CompileSpecification sourceIdentity, CompilePhase phase)
        {
            return HasPendingResolvesOrLinkingCheck(sourceIdentity, phase, true);
        }
        private bool HasPendingResolvesOrLinkingCheck(CompileSpecification sourceIdentity, CompilePhase phase, bool considerPreviousPhases)
        {
            lock (_pendingResolveManagerLock)
            {
                if (_pendingResolveSetsForAllSourceIdentitiesAndPhases.TryGetValue(sourceIdentity, out var itemsPendingResolveForAllPhases))
                {
                    var pendingResolveSetsForPhases = GetPendingResolveSetsForPhases(itemsPendingResolveForAllPhases, phase, considerPreviousPhases);

                    var hasPending = pendingResolveSetsForPhases.Any(info => info.HasPendingResolves || !info.HasCompletedLinkingCheck);
                    if (hasPending)
                    {
                        LogItemsPendingResolveForDebug(sourceIdentity, pendingResolveSetsForPhases, phase, considerPreviousPhases);
                    }

                    return hasPending;
                }
                else if (!IsInitializationComplete)
                {
                    GetOrCreateTaskCompletionSourceForPhase(sourceIdentity, phase);
                    return true;
                }
            }
            return false;
        }
        private IEnumerable<PendingResolveSet> GetPendingResolveSetsForPhases(PhaseBuckets<PendingResolveSet> itemsPendingResolveForAllPhases, CompilePhase phase, bool considerPreviousPhases)
        {
            // Phases run in order: SemanticAnalysis, then ToTargetDfir, then TargetCompile. With
            // previous phases included, a ToTargetDfir query also counts pending work in
            // SemanticAnalysis.
            if (considerPreviousPhases)
            {
                // Check if we have any Pending Resolves for this Source Identity and Phase, or for Phases prior to this Phase.
                var bucketsThisPhaseAndEarlier = itemsPendingResolveForAllPhases.GetBucketsThisPhaseAndEarlier(phase);

                // We may not have initialized any Pending Resolves yet, so ignore (and filter out) null values for PendingResolveSets here.
                var pendingResolveSetsForPhases = bucketsThisPhaseAndEarlier.Where(info => info != null);
                return pendingResolveSetsForPhases;
            }

            // Just check the phase itself
            return itemsPendingResolveForAllPhases[phase]?.ToEnumerable() ?? Enumerable.Empty<PendingResolveSet>();
        }
        /// <summary>
        /// Returns a task that completes when pending resolves are evaluated.
        /// </summary>
        /// <param name="phase">The <see cref="CompilePhase"/> for resolves.</param>
        /// <param name="sourceIdentity">The <see cref="CompileSpecification"/> for resolves.</param>
        /// <returns>A task.</returns>
        public Task WaitForLinkingMessageUpdatesAsync(CompilePhase phase, CompileSpecification sourceIdentity)
        {
            // The body runs through the scheduled activity manager, which may move it onto the UI
            // activity. A fresh visited set is created for each top-level wait.
            return _compilerService.ScheduledActivityManager.RunUIActivityIfNecessaryAsync( "WaitForLinkingMessageUpdatesCoreAsync", () => WaitForLinkingMessageUpdatesCoreAsync(phase, sourceIdentity, new PhaseHashSets<CompileSpecification>()));
        }
        private async Task WaitForLinkingMessageUpdatesCoreAsync(CompilePhase phase, CompileSpecification sourceIdentity, PhaseHashSets<CompileSpecification> visited)
        {
            // The visited set is keyed by phase, so cyclic dependencies end here instead of
            // recursing forever. The same specification can still be visited once for each phase.
            if (visited[phase].Contains(sourceIdentity))
            {
                return;
            }

            // The item's own phase, and its earlier phases, are waited on before its dependencies.
            // ConfigureAwait(true) keeps each continuation on the captured context.
            await WaitForLinkingMessageUpdatesOnSelfAsync(phase, sourceIdentity, visited).ConfigureAwait(true);
            await WaitForLinkingMessageUpdatesOnDependenciesAsync(phase, sourceIdentity, visited).ConfigureAwait(true);
            return;
        }
        /// <summary>
        /// Called by the CompileManager to indicate that all dependencies other than originally assumed resolves have been resolved for the given compile phase.
        /// This method completes all pending tasks.
        /// </summary>
        /// <param name="phase">The compile phase for which to check for available dependencies.</param>
        /// <param name="sourceIdentity">The depender identity.</param>
        public void OnDependenciesResolved(CompilePhase phase, CompileSpecification sourceIdentity)
        {
            // If we just cleared pending resolves, but are waiting on a deferred check, skip.
            if (!ShouldNotifyOfPendingUpdatesChanged(phase, sourceIdentity))
            {
                return;
            }

            // Only SemanticAnalysis changes are forwarded to the semantic cache.
            if (phase == CompilePhase.SemanticAnalysis)
            {
                _compilerService.NotifySemanticCacheOfPendingDependencyUpdatesChanged(sourceIdentity);
            }

            lock (_pendingResolveManagerLock)
            {
                // We've had a request to return when pending resolves are evaluated, so delay completion until the pending resolves are done.
                var compileSpecAndPhase = new CompileSpecificationAndPhase(sourceIdentity, phase);
                if (_taskCompletionSourcesToSetWhenPendingResolvesEvaluated.TryGetValue(compileSpecAndPhase, out var taskCompletionSource))
                {
                    // The entry is removed even when no waiter existed, so a later wait creates a
                    // fresh source and does not reuse a completed one.
                    taskCompletionSource.SetResult(true);
                }
                _taskCompletionSourcesToSetWhenPendingResolvesEvaluated.Remove(compileSpecAndPhase);
            }
        }
        /// <summary>
        /// Called when the CompilerService has been initialized with the CompileSpecifications from its source file and have had their Pending Resolves calculated.
        /// </summary>
        public void OnInitializationComplete()
        {
            // Opening a project or prebuilding can scan extra component scans and resolve their dependencies. But it doesn't complete semantic analysis on all of them.
            // After initializing, cancel pending resolve and linking evaluations for CompileSpecifications that weren't part of the original source file.
            var remainingSpecsAndPhases = new List<CompileSpecificationAndPhase>();
            lock (_pendingResolveManagerLock)
            {
                // The flag is set under the lock together with the snapshot. A pending-check call
                // that races with this sees either the old state or the new one, never a mix.
                IsInitializationComplete = true;
                remainingSpecsAndPhases = EnumerateAwaitedSetsWithNoPendingResolvesOrLinkingChecks().ToList();
            }

            // In case we skipped these until init was complete.
            foreach (var specAndPhase in remainingSpecsAndPhases)
            {
                OnDependenciesResolved(specAndPhase.Phase, specAndPhase.CompileSpecification);
            }
        }
        private IEnumerable<CompileSpecificationAndPhase> EnumerateAwaitedSetsWithNoPendingResolvesOrLinkingChecks()
        {
            // The lock is checked at enumeration time, because this iterator runs lazily. A caller
            // must materialize the results, as with ToList, while still holding the lock.
            if (!Monitor.IsEntered(_pendingResolveManagerLock))
            {
                ExceptionGenerator.ThrowInvalidOperation("This operation must be called while holding the lock");
            }
            // The dictionary is copied first, because the checks below may add entries to it while
            // it is being enumerated.
            foreach (var compilerSpecAndPhaseTuple in _taskCompletionSourcesToSetWhenPendingResolvesEvaluated.ToList())
            {
                var compileSpecification = compilerSpecAndPhaseTuple.Key.CompileSpecification;
                var phase = compilerSpecAndPhaseTuple.Key.Phase;
                // Only the exact phase is checked here, not earlier phases, because each phase
                // keeps its own waiter entry.
                if (!HasPendingResolvesOrLinkingCheck(compileSpecification, phase, false))
                {
                    yield return compilerSpecAndPhaseTuple.Key;
                }
            }
        }
        /// <summary>
        /// Called when the CompilerService has been detached from for a project it is associated with. Clears all Pending Resolves and Pending Resolve Tasks (awaiting dependencies).
        /// </summary>
        public void OnCompilerServiceDetached()
        {
            // Go through pending awaiters and start them. They will return as long as they check the state of IsCompilerServiceAttached.
            lock (_pendingResolveManagerLock)
            {
                foreach (var taskCompletionSourceAndCompileSpecTupleList in _taskCompletionSourcesToSetWhenPendingResolvesEvaluated)
                {
                    // Waiters are completed normally, so their awaits return when the service
                    // detaches.
                    taskCompletionSourceAndCompileSpecTupleList.Value.SetResult(true);
                }

                _taskCompletionSourcesToSetWhenPendingResolvesEvaluated.Clear();

                // After detach, all specs are gone.
                _pendingResolveSetsForAllSourceIdentitiesAndPhases.Clear();
            }
        }
        /// <summary>
        /// Initializes the resolved and unresolved dependencies.
        /// </summary>
        /// <param name="phase">The phase of the dependencies.</param>
        /// <param name="depender">The CompileSpecification of the depender endpoint.</param>
        /// <param name="dependencyAndResolveStatus">The DependencySetsAndResolveStatus containing resolved and unresolved dependencies.</param>
        /// <returns>An awaitable task.</returns>
        public async Task ResolveAndInitializeDependenciesAsync(CompilePhase phase, CompileSpecification depender, DependencySetsAndResolveStatus dependencyAndResolveStatus)
        {
            // Resolve any unresolved dependencies first.
            foreach (var dependency in dependencyAndResolveStatus.UnresolvedDependencies)
            {
                // If we're asked to close, short circuit.
                if (!_compilerService.IsCompilerServiceInValidState)
                {
                    return;
                }
                await ResolveAndInitializeDependencyThenUpdatePendingStatusAsync(dependency).ConfigureAwait(true);
            }

            // If we're asked to close, short circuit.
            if (!_compilerService.IsCompilerServiceInValidState)
            {
                return;
            }

            // Initialize all resolved envoy dependencies.
            await InitializeResolvedDependenciesAsync(depender, dependencyAndResolveStatus.ResolvedDependencies).ConfigureAwait(true);
        }
        /// <summary>
        /// Flags the PendingResolves for the given <see cref="CompileSpecification"/> and <see cref="CompilePhase"/>.
        /// This method is called as part of the deferred Linking Validity check process to make sure it completes on subsequent results.
        /// </summary>
        /// <param name="depender">The <see cref="CompileSpecification"/> that has a pending linking check.</param>
        /// <param name="phase">The <see cref="CompilePhase"/> of the pending linking check.</param>
        public void NotifyOfPendingLinkingCheck(CompileSpecification depender, CompilePhase phase)
        {
            lock (_pendingResolveManagerLock)
            {
                var pendingResolveSet = GetOrCreatePendingResolveForPhase(phase, depender);
                pendingResolveSet.HasCompletedLinkingCheck = false;
            }
        }
        private static bool DoesEnvoyMatchComponentName(Envoy envoy, string componentName)
        {
            return string.IsNullOrEmpty(componentName) || envoy.GetOwningComponentRuntimeName() == componentName;
        }
        private async Task ResolveAndInitializeDependencyThenUpdatePendingStatusAsync(CompilerQualifiedDependency dependency)
        {
            if (_compilerService.IsCompilerServiceInValidState)
            {
                // The name is resolved in the dependency's own scope. Among the matches, the first
                // envoy whose owning component matches is taken; an empty component name accepts
                // any envoy.
                var dependencyPathExpression = dependency.ParentScope.GetDependencyResolutionScope().ResolveAsync(dependency.TargetName);
                var resolvedDependeePathResult = (await dependencyPathExpression.ConfigureAwait(true)).FirstOrDefault(e => DoesEnvoyMatchComponentName(e, dependency.TargetIdentity.Name.OwningComponentRuntimeName));
                if (resolvedDependeePathResult == null)
                {
                    // Stop tracking the CompileSpecification as something that needs to be resolved. Otherwise, we'll keep waiting for it forever and never report linking messages...
                    // When the CompileSpecification shows up, we'll re-resolve the path above and either get the expected dependee or get null again (tolerating the throw in the dependency resolution manager seems heinous).
                    RemoveDependencyFromPendingResolve(dependency);
                }
                else
                {
                    var methodCallTarget = resolvedDependeePathResult.GetMethodCallTarget();
                    if (methodCallTarget != null)
                    {
                        await methodCallTarget.TryInitializeAsync().ConfigureAwait(true);
                    }
                }
            }
            else
            {
                // After detach, the target is dropped so that nothing waits on it.
                RemoveDependencyFromPendingResolve(dependency);
            }
        }
        private async Task InitializeResolvedDependenciesAsync(CompileSpecification depender, IEnumerable<CompilerQualifiedDependency> resolvedDependencies)
        {
            foreach (var dependency in resolvedDependencies)
            {
                foreach (var qualifiedDependeeObject in dependency.QualifiedTargets.ToList())
                {
                    // Targets are copied with ToList before the awaits, so changes made during
                    // initialization do not break the loop.
                    if (qualifiedDependeeObject != null)
                    {
                        if (!_compilerService.IsCompilerServiceInValidState)
                        {
                            return;
                        }
                        var methodCallTarget = qualifiedDependeeObject.GetMethodCallTarget();
                        if (methodCallTarget != null)
                        {
                            // Failures while initializing one target are swallowed when
                            // ExceptionHelper allows it, so the remaining targets still get
                            // initialized.
                            try
                            {
                                await methodCallTarget.InitializeAsync().ConfigureAwait(true);
                            }
                            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                            {
                            }
                        }
                    }
                }
            }
        }
        private DependencySetsAndResolveStatus AddAndResolveDependenciesForEvaluateResolve(CompilePhase phase, CompileSpecification sourceIdentity, IEnumerable<CompilerQualifiedDependency> qualifiedDependencies)
        {
            // The set is created even when every dependency is resolved, so this phase then
            // reports as initialized and clear.
            GetOrCreatePendingResolveForPhase(phase, sourceIdentity);

            var unresolvedDependencies = new List<CompilerQualifiedDependency>();
            var resolvedDependencies = new List<CompilerQualifiedDependency>();
            foreach (var dependency in qualifiedDependencies)
            {
                if (!dependency.IsDependeeEnvoyFound)
                {
                    AddDependencyAsPendingResolve(dependency);
                    unresolvedDependencies.Add(dependency);
                    continue;
                }
                resolvedDependencies.Add(dependency);
            }
            return new DependencySetsAndResolveStatus(resolvedDependencies, unresolvedDependencies);
        }
        /// <summary>
        /// The caller must hold the lock. This method creates the bucket container and the phase
        /// set lazily, never replacing ones that already exist.
        /// </summary>
        private PendingResolveSet GetOrCreatePendingResolveForPhase(CompilePhase phase, CompileSpecification sourceIdentity)
        {
            if (!_pendingResolveSetsForAllSourceIdentitiesAndPhases.TryGetValue(sourceIdentity, out var pendingResolveSetsForAllPhases))
            {
                // First time seeing a new CompileSpecification, create a dictionary that maps each Phase to a PendingResolve.
                pendingResolveSetsForAllPhases = new PhaseBuckets<PendingResolveSet>();
                _pendingResolveSetsForAllSourceIdentitiesAndPhases[sourceIdentity] = pendingResolveSetsForAllPhases;
            }

            var pendingResolveSetForPhase = pendingResolveSetsForAllPhases[phase];
            if (pendingResolveSetForPhase == null)
            {
                // First time seeing a new phase for a CompileSpecification, create a Pending Resolve for that phase.
                pendingResolveSetForPhase = new PendingResolveSet(sourceIdentity);
                pendingResolveSetsForAllPhases[phase] = pendingResolveSetForPhase;
            }
            return pendingResolveSetForPhase;
        }
        private static void LogItemsPendingResolveForDebug(CompileSpecification compileSpecification, IEnumerable<PendingResolveSet> infoForRequestedPhases, CompilePhase phase, bool considerPreviousPhases)
        {
        }
        private async Task WaitForLinkingMessageUpdatesOnDependenciesAsync(CompilePhase phase, CompileSpecification compileSpecification, PhaseHashSets<CompileSpecification> visited)
        {
            if (!_compilerService.IsCompilerServiceInValidState)
            {
                return;
            }

            // Dependencies are listed through the given phase and copied before the awaits. Each
            // one is followed into its own compiler service, and they all share the one visited
            // set.
            foreach (var dependencyName in _compilerService.GetDependenciesThroughPhase(phase, compileSpecification).ToList())
            {
                var resolvedEnvoys = await AssociatedEnvoy.Project.ResolveAsync(dependencyName.EnvoyName.QualifiedName, new ResolveOptions(AutoResolveModes.Auto)).ConfigureAwait(true);
                var dependencyEnvoy = resolvedEnvoys.FirstOrDefault(e => DoesEnvoyMatchComponentName(e, dependencyName.EnvoyName.OwningComponentRuntimeName));
                if (dependencyEnvoy != null)
                {
                    var dependencyCompilerService = dependencyEnvoy.QueryService<CompilerService>().FirstOrDefault();
                    // Dependencies without a compiler service, or whose service is no longer
                    // valid, are skipped rather than waited on.
                    if (dependencyCompilerService != null && dependencyCompilerService.IsCompilerServiceInValidState)
                    {
                        await dependencyCompilerService.LinkingValidityChecker.PendingResolveManager.WaitForLinkingMessageUpdatesCoreAsync(phase, dependencyName, visited).ConfigureAwait(true);
                    }
                }
            }
        }
        private async Task WaitForLinkingMessageUpdatesOnSelfAsync(CompilePhase phase, CompileSpecification compileSpecification, PhaseHashSets<CompileSpecification> visited)
        {
            if (!_compilerService.IsCompilerServiceInValidState)
            {
                return;
            }

            // Earlier phases must finish their linking message updates first.
            await EnsureLinkingMessageUpdatesForPreviousPhasesAreCompleteAsync(phase, compileSpecification, visited).ConfigureAwait(true);
            // The item is marked visited only after its earlier phases are handled. This lets the
            // earlier-phase recursion visit each of those phases once.
            visited.Add(phase, compileSpecification);

            TaskCompletionSource<bool> taskCompletionSource;
            lock (_pendingResolveManagerLock)
            {
                // The check and the registration happen under one lock, so a completion cannot
                // land between them and be missed.
                if (!HasPendingResolvesOrLinkingCheck(compileSpecification, phase, false))
                {
                    return;
                }
                taskCompletionSource = GetOrCreateTaskCompletionSourceForPhase(compileSpecification, phase);
            }
            // The await happens outside the lock, because the source is completed from code that
            // takes the same lock.
            await taskCompletionSource.Task.ConfigureAwait(true);
        }
        private TaskCompletionSource<bool> GetOrCreateTaskCompletionSourceForPhase(CompileSpecification compileSpecification, CompilePhase phase)
        {
            var compileSpecAndPhase = new CompileSpecificationAndPhase(compileSpecification, phase);
            if (!_taskCompletionSourcesToSetWhenPendingResolvesEvaluated.TryGetValue(compileSpecAndPhase, out var taskCompletionSource))
            {
                taskCompletionSource = new TaskCompletionSource<bool>();
                _taskCompletionSourcesToSetWhenPendingResolvesEvaluated.Add(compileSpecAndPhase, taskCompletionSource);
            }
            return taskCompletionSource;
        }
        private async Task EnsureLinkingMessageUpdatesForPreviousPhasesAreCompleteAsync(CompilePhase phase, CompileSpecification compileSpecification, PhaseHashSets<CompileSpecification> visited)
        {
            // This is a chain, not a loop: TargetCompile waits for ToTargetDfir, which in turn
            // waits for SemanticAnalysis. SemanticAnalysis has no earlier phase.
            switch (phase)
            {
                case CompilePhase.ToTargetDfir:
                    await WaitForLinkingMessageUpdatesOnSelfAsync(CompilePhase.SemanticAnalysis, compileSpecification, visited).ConfigureAwait(true);
                    break;
                case CompilePhase.TargetCompile:
                    await WaitForLinkingMessageUpdatesOnSelfAsync(CompilePhase.ToTargetDfir, compileSpecification, visited).ConfigureAwait(true);
                    break;
            }
        }
        private bool ShouldNotifyOfPendingUpdatesChanged(CompilePhase phase, CompileSpecification sourceIdentity)
        {
            lock (_pendingResolveManagerLock)
            {
                if (_pendingResolveSetsForAllSourceIdentitiesAndPhases.TryGetValue(sourceIdentity, out var itemsPendingResolveForAllPhases))
                {
                    var itemsPendingResolveForPhase = itemsPendingResolveForAllPhases[phase];
                    // The linking check is marked complete only when the set exists, has no
                    // pending resolves, and no deferred check is queued. In every other case the
                    // method returns true without touching the flag.
                    if (itemsPendingResolveForPhase != null && !itemsPendingResolveForPhase.HasPendingResolves)
                    {
                        // A deferred linking check is still outstanding, so don't notify yet.
                        if (_linkingValidityChecker.IsInDeferredLinkingValidityCheckSet(sourceIdentity, phase))
                        {
                            return false;
                        }
                        itemsPendingResolveForPhase.HasCompletedLinkingCheck = true;
                        return true;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// A set is created with HasCompletedLinkingCheck false, so a new set counts as pending
        /// until a notification marks it complete. The hash set is created only on the first add.
        /// </summary>
        private sealed class PendingResolveSet
        {
            private HashSet<CompileSpecification> _pendingResolves;
            public PendingResolveSet(CompileSpecification sourceIdentity)
            {
                SourceIdentity = sourceIdentity;
            }
            public CompileSpecification SourceIdentity { get; }
            private IEnumerable<CompileSpecification> PendingSet => _pendingResolves ?? Enumerable.Empty<CompileSpecification>();
            public bool HasCompletedLinkingCheck { get; set; }
            public bool HasPendingResolves => PendingSet.Any();
            /// <summary>
            ///     Adds the specified target identity to the pending resolves.
            /// </summary>
            public bool AddPendingResolve(CompileSpecification targetIdentity)
            {
                _pendingResolves = _pendingResolves ?? new HashSet<CompileSpecification>();
                return _pendingResolves.Add(targetIdentity);
            }
            public void RemovePendingResolves(IEnumerable<CompileSpecification> targetIdentities)
            {
                if (_pendingResolves != null)
                {
                    foreach (var target in targetIdentities)
                    {
                        _pendingResolves.Remove(target);
                    }
                }
            }
            public void RemovePendingResolvesNotInList(IEnumerable<CompileSpecification> targetIdentitiesToKeep)
            {
                // The removals are materialized first, so the hash set is not changed while Except
                // is still reading it.
                var pendingResolvesToClear = PendingSet.Except(targetIdentitiesToKeep).ToList();
                RemovePendingResolves(pendingResolvesToClear);
            }
            public string CreateTracingMessageContainingNamesOfPendingResolves()
            {
                var pendingResolveMessages = string.Empty;
                if (HasPendingResolves)
                {
                    pendingResolveMessages = "ItemsPendingEvaluteResolve:\n";
                    foreach (var item in PendingSet)
                    {
                        pendingResolveMessages += $"{item},\n";
                    }
                }
                return pendingResolveMessages;
            }
        }
    }
}
