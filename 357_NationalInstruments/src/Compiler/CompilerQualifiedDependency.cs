using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// This class abstracts dependencies on the target name from <see cref="Envoy"/>s that are depending on those names. The class
    /// is parameterized by a compile specification.  This class will store just the end target's name and it will resolve to
    /// Envoy instance in linking.
    /// 
    /// This class resides in the same binary as the compiler because it does two very confusing things.
    ///     1) It is an IQualifiedDependency, so when it gets evaluated to resolve for its target, it talks right to the compiler
    ///        to initialize the file.
    ///     2) This same class is also driving the linker scheduling logic a.k.a. the kicking of semantic analysis from GetNextFileToPhase_ForSchedulerOnly.
    /// </summary>
    /// <remarks>The goal here is to make the cost of creating a compiler incredibly cheap.  It is also a goal to make this guy a real
    /// class (not lazy initialized properties on other classes). You should always assume that a real instance of this class has
    /// actually been created.</remarks>
    internal sealed class CompilerQualifiedDependency : IEvaluateMissingDependency, IQualifiedDependency, IQualifiedSource
    {
        /// <summary>
        /// The service owns linking validity checks, caches and compile triggering; this dependency
        /// only forwards events to it.
        /// </summary>
        private readonly CompilerService _compilerService;
        private readonly CompilerQualifiedDependencyManager _dependencyManager;

        /// <summary>
        /// States only move forward while resolving: a found but uninitialized target becomes found
        /// and initialized once its method call target finishes InitializeAsync.
        /// </summary>
        private enum CompilerQualifiedDependencyState
        {
            Undetermined,
            ConfirmedMissing,
            DependeeTargetEnvoyFound,
            DependeeTargetEnvoyFoundAndInitialized,
        }

        /// <summary>
        /// Left at Undetermined when the constructor gets no resolved envoy.
        /// </summary>
        private CompilerQualifiedDependencyState _state;
        /// <summary>
        /// More than one envoy can be resolved at once; a target is added on each resolve and
        /// removed on each unresolve.
        /// </summary>
        private readonly List<Envoy> _targets = new();

        /// <summary>
        /// Constructs a new compiler dependency.
        /// </summary>
        /// <param name="service">The compile service this dependency comes from.</param>
        /// <param name="dependencyManager">The cache with this dependency in it.</param>
        /// <param name="parentScope">The parent scope for this qualified dependency.</param>
        /// <param name="targetIdentity">The CompileSpecification of the file to resolve to.</param>
        /// <param name="sourceIdentity">The CompileSpecification of the file that initially depends on <paramref name="targetIdentity"/>.</param>
        /// <param name="phase">The phase this dependency belongs to.</param>
        /// <param name="dependencyTypes">The types of this dependency.</param>
        /// <param name="resolvedEnvoy">The resolved envoy or null.  It is okay if this param is null.</param>
        public CompilerQualifiedDependency(CompilerService service, CompilerQualifiedDependencyManager dependencyManager,
            IQualifiedScope parentScope, CompileSpecification targetIdentity,
            CompileSpecification sourceIdentity, CompilePhase phase, HashSet<string> dependencyTypes,
            Envoy resolvedEnvoy)
        {
            _compilerService = service;
            _dependencyManager = dependencyManager;
            ParentScope = parentScope;
            TargetIdentity = targetIdentity;
            SourceIdentity = sourceIdentity;
            Phase = phase;
            DependencyTypes = dependencyTypes;
            // Read-only collection owned by this dependency, which has no child dependencies of
            // its own to add.
            Dependencies = DependencyCollection.CreateReadOnly(new IQualifiedDependency[] { this });
            // Must run last, after Phase and the identities are set, although the state decision
            // here depends only on the envoy.
            SetInitialState(resolvedEnvoy);
        }

        #region IQualifiedDependency

        /// <summary>
        /// Gets the parent scope.
        /// </summary>
        public IQualifiedScope ParentScope { get; }

        /// <summary>
        /// Gets the dependency types.
        /// </summary>
        public HashSet<string> DependencyTypes { private get; set; }

        /// <summary>
        /// Gets the source identity.
        /// </summary>
        public CompileSpecification SourceIdentity { get; }

        /// <summary>
        /// Gets the target compile spec.
        /// </summary>
        public CompileSpecification TargetIdentity { get; }

        /// <summary>
        /// Gets the compile phase that the dependency belongs to.
        /// </summary>
        public CompilePhase Phase { get; }

        /// <summary>
        /// Gets the child dependencies in this dependency.
        /// </summary>
        public DependencyCollection Dependencies { get; }

        /// <summary>
        /// Gets the element that owns this dependency.
        /// </summary>
        public Element Element => _compilerService.AssociatedEnvoy;

        /// <summary>
        /// Gets the absolute qualified name of the target envoy.
        /// </summary>
        public QualifiedName TargetName => TargetIdentity.EnvoyName.QualifiedName;

        /// <summary>
        /// Gets the source property name for this dependency.
        /// </summary>
        public string SourcePropertyName => "TargetName";

        /// <summary>
        /// Gets the qualified source for this dependency.
        /// </summary>
        public IQualifiedSource Source => this;

        /// <inheritdoc />
        public IEnumerable<Envoy> QualifiedTargets => _targets;

        #endregion

        /// <summary>
        /// Gets a value indicating whether or not the dependee is found, not everything is actually initialized.
        /// </summary>
        public bool IsDependeeEnvoyFound => _state == CompilerQualifiedDependencyState.DependeeTargetEnvoyFound ||
                                            _state == CompilerQualifiedDependencyState.DependeeTargetEnvoyFoundAndInitialized;

        /// <summary>
        /// Gets a value indicating whether or not the dependee is found or determined confirmed missing.
        /// </summary>
        public bool IsDependeeEnvoyFoundOrConfirmedMissing
        {
            get
            {
                // Unlike IsDependeeEnvoyFound, a target that is found but not yet initialized does
                // not count here, so callers wait until initialization ends.
                return _state == CompilerQualifiedDependencyState.ConfirmedMissing ||
                       _state == CompilerQualifiedDependencyState.DependeeTargetEnvoyFoundAndInitialized;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this dependency has been deleted from the compiler's set of dependencies.
        /// </summary>
        public bool Deleted { get; set; }

        #region IQualifiedNamedSource

        /// <summary>
        /// Determines whether the provided target may be referenced by this <see cref="IQualifiedNamedSource"/>.
        /// </summary>
        /// <param name="target">An available target in the collection.</param>
        /// <returns>True if the target may be resolved to this source.</returns>
        public bool CanResolveTo(Envoy target)
        {
            // An absolute name match is accepted, or else an unambiguous relative resolution
            // through the owning element's name scope.
            return TargetIsOurs(target);
        }

        /// <summary>
        /// Determines whether the provided target may be referenced by this <see cref="CompilerQualifiedDependency"/>.
        /// </summary>
        /// <param name="target">An available target in the collection.</param>
        /// <returns>True if the target may be resolved to this source.</returns>
        private bool TargetIsOurs(Envoy target)
        {
            // Our target is absolutely named and we are equal.  It's ours.
            var absolutelyQualifiedNameMatches = TargetName.IsAbsolute &&
                                                 target.MakeAbsoluteQualifiedName() == TargetName;
            // Our target is not fully qualified, but is an unambiguous name resolution.
            return absolutelyQualifiedNameMatches || target.DoTargetAndElementAgreeOnNameScopingEnvoy(Element);
        }
        #endregion

        /// <summary>
        /// Null-safe: with no associated envoy this is false, so events are still processed.
        /// </summary>
        private bool FileContainingSourceEnvoyIsClosing => Element?.File.IsClosing ?? false;

        /// <summary>
        /// Determines whether the provided target may be referenced by this <see cref="CompilerQualifiedDependency"/>
        /// and if so adds it to the current dependency resolution.
        /// </summary>
        /// <param name="addedTarget">Newly added target in collection.</param>
        /// <returns>Whether the dependency should be added to the source's missing list.</returns>
        public DependencyResolutionResult EvaluateResolve(Envoy addedTarget)
        {
            // The target is recorded before the early returns so QualifiedTargets stays in step
            // with the linker even when nothing else runs.
            _targets.Add(addedTarget);
            // A disposed or invalid service, or a target already initialized, needs no further
            // work, but the resolve still succeeds.
            if (!_compilerService.IsCompilerServiceInValidState || _state == CompilerQualifiedDependencyState.DependeeTargetEnvoyFoundAndInitialized)
            {
                return DependencyResolutionResult.TargetResolvesDependency;
            }

            // Optimization: Don't bother creating model dirtied event handlers for TargetCompile doesn't affect semantic analysis
            if (DependencyTypes.Contains("NI.Dfir.CodeDependency") && Phase != CompilePhase.TargetCompile)
            {
                // Dirty handlers are only set up for code dependencies outside TargetCompile;
                // EvaluateUnresolve removes them under the same condition.
                CompilerService.ModelDirtiedEventHandler handler = _compilerService.CreateModelDirtiedHandlerIfNecessary(SourceIdentity, Phase);
                _compilerService.AddOrRemoveOneCodeDependencyDirtyHandler(true, SourceIdentity, TargetIdentity,
                    addedTarget, handler);
            }

            // Okay, initialize this dependee. Let  the conversations begin!
            IMethodCallTarget methodCallTarget = addedTarget.GetMethodCallTarget();
            // Only targets with a method call target need asynchronous initialization; everything
            // else is ready at once.
            if (methodCallTarget != null)
            {
                // Returns before initialization finishes; the async continuation updates the state
                // and notifies the checker later.
                BeginInitializeMethodCallTarget(addedTarget, methodCallTarget);
            }
            else // Typedef or Project -- Doesn't need to be initialized we're done
            {
                // State is set before notifying, so the checker sees this dependency as resolved.
                _state = CompilerQualifiedDependencyState.DependeeTargetEnvoyFoundAndInitialized;
                // Removes this dependency from the pending set and asks the checker to re-resolve
                // for the source.
                OnDependeeEnvoyFoundOrConfirmedMissing();
            }
            return DependencyResolutionResult.TargetResolvesDependency;
        }

        /// <summary>
        /// Unresolves the target, called when the target Envoy is unloaded/deleted/renamed.
        /// </summary>
        /// <param name="removedTarget">The removed target, if any, that the dependency had at time of unloading.</param>
        /// <param name="reason">The reason for the unresolve.</param>
        public void EvaluateUnresolve(Envoy removedTarget, DependencyUnresolveReason reason)
        {
            // Whatever happens in the body, the rename cleanup in finally must still run.
            try
            {
                // Removal must succeed first; a target this dependency never held, a deleted
                // dependency, or a closing source file triggers no notification.
                if (_targets.Remove(removedTarget) && !Deleted && !FileContainingSourceEnvoyIsClosing)
                {
                    // Notification comes before the handler cleanup below, so linking is rechecked
                    // even when the service is invalid or the target is not in the Normal state.
                    OnDependeeEnvoyFoundOrConfirmedMissing();
                    // Handlers were only attached for live targets while the service was valid, so
                    // cleanup is limited to the same case.
                    if (_compilerService.IsCompilerServiceInValidState && removedTarget != null && removedTarget.State == ElementState.Normal)
                    {
                        // Optimization: Don't bother removing model dirtied handlers in targetCompile they never get add by us
                        if (reason == DependencyUnresolveReason.TargetRenamed &&
                            DependencyTypes.Contains("NI.Dfir.CodeDependency") &&
                            Phase != CompilePhase.TargetCompile)
                        {
                            // Matches the handler built in EvaluateResolve for the same source and
                            // phase, so the add and remove calls pair up.
                            CompilerService.ModelDirtiedEventHandler handler =
                                _compilerService.CreateModelDirtiedHandlerIfNecessary(SourceIdentity, Phase);
                            _compilerService.AddOrRemoveOneCodeDependencyDirtyHandler(false, SourceIdentity, TargetIdentity,
                                removedTarget, handler);
                        }

                        // Since the target was already initialized we know there is a valid signature to store in our cache.
                        // (This can happen in the scenario of PVIO creation.)
                        var methodCallTarget = removedTarget.GetMethodCallTarget();
                        if (methodCallTarget != null && methodCallTarget.Initialized)
                        {
                            // Keeping the last known signature lets a later resolve tell whether
                            // the signature really changed or is just being seen again.
                            _dependencyManager.AddTargetIdentityToPreviouslyResolvedSignaturesMap(SourceIdentity, TargetIdentity,
                                methodCallTarget.Signature);
                        }
                    }
                }
            }
            finally
            {
                // Runs even if the body throws.
                if (reason == DependencyUnresolveReason.TargetRenamed)
                {
                    // Source and target having the same name means the file depends on its own
                    // name; after a rename that name is stale, so the dependency is dropped.
                    if (SourceIdentity.EnvoyName.QualifiedName == TargetIdentity.EnvoyName.QualifiedName)
                    {
                        // Since we're renaming the source's name, the source identity/target identity we have
                        // should always be referencing the source's current name, so we won't need to care about
                        // this dependency anymore
                        _dependencyManager.UnregisterAndRemoveSingleDependency(this);
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates a name change.
        /// </summary>
        /// <param name="renamedTarget">The current envoy that is being resolved to.</param>
        /// <returns>Success if the name still matches the target name, otherwise Failure.</returns>
        public DependencyResolutionResult EvaluateNameChange(Envoy renamedTarget)
        {
            // No change while the new absolute name still equals the stored target name.
            if (renamedTarget.MakeAbsoluteQualifiedName().Equals(TargetName))
            {
                return DependencyResolutionResult.TargetResolvesDependency;
            }

            // The resolve target has been renamed and so the old resolution needs to be unresolved. The
            // linker should re-evaluate us shortly to see if we should resolve again in the future.
            EvaluateUnresolve(renamedTarget, DependencyUnresolveReason.TargetRenamed);
            // Failure makes the linker treat the dependency as unresolved; it may resolve again
            // under the stored name later.
            return DependencyResolutionResult.DependencyNotResolved;
        }

        /// <summary>
        /// Ensures our state is in sync with Qualified targets.
        /// </summary>
        public void EnsureStateFromQualifiedTargets()
        {
            // No-op state doesn't exist.
        }

        /// <returns>Always null.</returns>
        public CachedDependency CreateCachedDependency()
        {
            // This dependency is never cached; it is rebuilt from the compiler's own state.
            return null;
        }

        /// <inheritdoc />
        public Task<bool> ResolveAndInitializeAsync(DependencyInitializationOptions options) =>
            QualifiedDependencyExtensions.ResolveAndInitializeAsync(this, options);

        /// <summary>
        /// Immediately bail, the file has been deleted.
        /// </summary>
        public void EvaluateMissing()
        {
            // State is recorded even when the source file is closing, but no linking check is
            // started for a file that is going away.
            _state = CompilerQualifiedDependencyState.ConfirmedMissing;
            if (FileContainingSourceEnvoyIsClosing)
            {
                return;
            }

            OnDependeeEnvoyFoundOrConfirmedMissing();
        }

        /// <summary>
        /// Updates target name for absolute name change.
        /// </summary>
        /// <param name="newName">New name.</param>
        public void UpdateTargetNameForAbsoluteNameChange(QualifiedName newName)
        {
            // This is a no-op because this class has its own "TargetName" concept rather than sharing one with the Linker.
        }

        #region Member initialization

        /// <summary>
        /// Updates the state from resolved envoy.
        /// </summary>
        /// <param name="resolvedEnvoy">The resolved envoy or null.</param>
        private void SetInitialState(Envoy resolvedEnvoy)
        {
            if (resolvedEnvoy != null)
            {
                var methodCallTarget = resolvedEnvoy.GetMethodCallTarget();
                // Targets without a method call target, such as typedefs or projects, count as
                // initialized already.
                bool isFullyInitialized = methodCallTarget == null ||
                                          methodCallTarget.Initialized;
                _state = isFullyInitialized
                    ? CompilerQualifiedDependencyState.DependeeTargetEnvoyFoundAndInitialized
                    : CompilerQualifiedDependencyState.DependeeTargetEnvoyFound;
            }
        }

        /// <summary>
        /// Begins the initialization of the method call target.
        /// </summary>
        /// <param name="addedTarget">Added target.</param>
        /// <param name="methodCallTarget">Method call target.</param>
        private void BeginInitializeMethodCallTarget(Envoy addedTarget, IMethodCallTarget methodCallTarget)
        {
            // Stays true when the target was already found, so the checks below that assume a
            // first resolve are skipped.
            bool namesAreEqual = true;
            // On a first sighting, register as pending and observe the target; a target already
            // found in the constructor skips this.
            if (_state != CompilerQualifiedDependencyState.DependeeTargetEnvoyFound)
            {
                AddItemToPendingEvaluateResolve();
                _compilerService.AddDependencyObservee(TargetName, methodCallTarget, Phase);
                // A name mismatch cancels the compile of the source at once, without waiting for
                // the target to initialize.
                namesAreEqual = TargetIdentity.EnvoyName.DoesEnvoyMatch(addedTarget);
                if (!namesAreEqual)
                {
                    CompileInvalidationMode invalidationMode = GetInvalidationModeForDependencyMismatch(namesAreEqual);
                    _compilerService.CancelAndInvalidateCompile(s => s == SourceIdentity, invalidationMode);
                }
            }

            // Not awaited: callers on the linker path must not block on target initialization.
            AsyncHelpers.IgnoreAwait(InitializeDependeeMethodCallTargetAndCheckLinkingValidityAsync(addedTarget, methodCallTarget, namesAreEqual));
        }

        /// <summary>
        /// Initializes the dependee method call target and checks linking validity async.
        /// </summary>
        /// <param name="addedTarget">Added target.</param>
        /// <param name="methodCallTarget">Method call target.</param>
        /// <param name="namesAreEqual">Whether or not our name is equal to the added target. Used to avoid compile.</param>
        private async Task InitializeDependeeMethodCallTargetAndCheckLinkingValidityAsync(Envoy addedTarget,
            IMethodCallTarget methodCallTarget, bool namesAreEqual)
        {
            // See BeginInitializeMethodCallTarget, this gets the state before we change it, meaning whether
            // or not we early out on an InitializeAsync call.  If we early out, we don't want to ask for the 
            // Linker to re-evaluate our dependency for us, since this causes a needless interleaving of linker 
            // scheduled and compile scheduled events via Task.Yield continuations.  This is necessary since 
            // Task.Yield sometimes doesn't complete synchronously, and thus we could call the linker when a
            // Task.Yield has completed but the send to LV main thread events are still pending.
            bool isDependeeAlreadyFound = _state == CompilerQualifiedDependencyState.DependeeTargetEnvoyFound;

            // If the  element is IPersisted, then we want to notify the level above me,
            // that I have been initialized/loaded. We will send a ModelDirty from our process
            // thread so that we can properly schedule the work.
            try
            {
                // Whether the call throws or not, the finally below marks the state as
                // initialized.
                await methodCallTarget.InitializeAsync();
            }
            catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // If there was an exception thrown from InitializeAsync, it actually
                // causes the entire linker to come crashing down in a big ol' pile of doom.
                // To avoid crashing LabVIEW, we remove the underlying dependency from the pending resolve list.
                _compilerService.LinkingValidityChecker.RemoveDependencyFromPendingResolve(this);
                // Returns without the signature checks or the linking notification that follow.
                return;
            }
            finally
            {
                // Set even when initialization fails, so the dependency is not initialized again.
                _state = CompilerQualifiedDependencyState.DependeeTargetEnvoyFoundAndInitialized;
            }

            // We have to check if the compiler is valid again after the await since we may have
            // been disposed while we were waiting for the work to finish.
            if (!_compilerService.IsCompilerServiceInValidState)
            {
                // Reached after the await, when the service may already have been disposed.
                return;
            }

            // A target found before initialization does not trigger a full re-resolve, as the
            // comment above explains; only the pending entry is cleared and any deferred checks
            // are run.
            if (isDependeeAlreadyFound)
            {
                _compilerService.LinkingValidityChecker.RemoveDependencyFromPendingResolve(this);
                _compilerService.LinkingValidityChecker.PerformPendingLinkingChecksIfNoLongerDeferring(Phase, SourceIdentity);
                return;
            }

            // There are two cases where we will not automatically resolve here.
            // 1) There has been a a 'update on export' that should cause us to trigger a compile
            // 2) We are no longer dependent on the envoy that we expect
            if ( !namesAreEqual ||
                _dependencyManager.IsTargetIdentityNewlyResolvedOrHasChangedSignature(SourceIdentity, TargetIdentity, methodCallTarget.Signature))
            {
                // Either a name mismatch or a changed or newly seen signature can invalidate and
                // recompile the source.
                InvalidateAndTriggerFrontEndBackEndCompileIfNecessary(addedTarget, namesAreEqual);
            }
            // Once this resolve has compared against the saved signature, the saved copy is
            // removed so later resolves do not compare against it again.
            _dependencyManager.RemoveTargetIdentityFromPreviouslyResolvedSignaturesMap(SourceIdentity, TargetIdentity);
            OnDependeeEnvoyFoundOrConfirmedMissing();
        }

        /// <summary>
        /// Invalidates and triggers front end/back end compile if necessary.
        /// </summary>
        /// <param name="targetEnvoy">Target envoy.</param>
        /// <param name="namesAreEqual">If is a name resolution problem.</param>
        private void InvalidateAndTriggerFrontEndBackEndCompileIfNecessary(Envoy targetEnvoy, bool namesAreEqual)
        {
            // Each phase uses its own cached dependency record to decide whether the target's new
            // signatures make its results stale.
            bool shouldTriggerOutOfDateDependenciesMismatch = false;
            switch (Phase)
            {
                case CompilePhase.SemanticAnalysis:
                    shouldTriggerOutOfDateDependenciesMismatch = ShouldTriggerOutOfDateDependenciesMismatchForSemanticAnalysisPhase(targetEnvoy)
                                                                 || !namesAreEqual;
                    break;

                case CompilePhase.ToTargetDfir:
                    shouldTriggerOutOfDateDependenciesMismatch = ShouldTriggerOutOfDateDependenciesForToTargetDfirPhase(targetEnvoy)
                                                                 || !namesAreEqual;
                    break;

                // TargetCompile ignores signature changes; only a name mismatch causes a
                // recompile.
                case CompilePhase.TargetCompile:
                    // Updates are fine on Export.  As long as our phase isn't up to date and this should still cause another compile.
                    shouldTriggerOutOfDateDependenciesMismatch = !namesAreEqual;
                    break;

                default:
                    // New compile phases must be handled here explicitly; reaching the default
                    // throws.
                    throw new InvalidOperationException("The CompilePhase for this dependency cannot be handled");
            }

            // When nothing is out of date, there is no log entry and no compile.
            if (shouldTriggerOutOfDateDependenciesMismatch)
            {
                CompilerEventSource.Log.SemanticAnalysisInvalidatedForEvaluateResolve(SourceIdentity,
                    namesAreEqual ? "signaturesMismatch in EvaluateResolve" : "dependency name mismatch in EvaluateResolve", Phase);
                _compilerService.TriggerCompileRespectingDeferral(SourceIdentity,
                    GetInvalidationModeForDependencyMismatch(namesAreEqual), "InvalidateAndTriggerFrontEndBackEndCompileIfNecessary");
            }
        }

        /// <summary>
        /// Get the Invalidation Mode based on the incoming Dependency Mismatch.
        /// </summary>
        /// <param name="namesAreEqual">Names are or are not equal.</param>
        /// <returns>The appropriate invalidation mode for the situation.</returns>
        private CompileInvalidationMode GetInvalidationModeForDependencyMismatch(bool namesAreEqual)
        {
            // Only the DFIR is invalidated when semantic analysis of the source has not finished,
            // or in ToTargetDfir when the names match. Every other case invalidates the compile as
            // a non-user edit.
            return Phase == CompilePhase.SemanticAnalysis && !IsSemanticAnalysisCompleteOnSourceIdentity()
                   || Phase == CompilePhase.ToTargetDfir && namesAreEqual

                // If we haven't confirmed the signatures yet we don't need the DFIR that we already have
                ? CompileInvalidationMode.InvalidateDfir
                : CompileInvalidationMode.InvalidateCompileForNonUserEdit;
        }

        /// <summary>
        /// Checks to see if the semantic analysis has been completed on that spec.  A vi marked up to date may 
        /// have the 'GetNextVi_ForSchedulerOnly' to be InitialStateOrPreBoundSidePanel since it has already been QueuedForSemanticAnalysis 
        /// if it is our current spec.  So do an extra check since we know this can return false if the VI just 
        /// got queued for SemanticAnalysis.
        /// </summary>
        /// <returns>True if semantic analysis is complete.</returns>
        private bool IsSemanticAnalysisCompleteOnSourceIdentity()
        {
            // Only a completed and trusted history counts; a spec queued for analysis but not
            // finished returns false.
            return SemanticAnalysisHistoryState.CompletedAndIsTrusted
                   == _compilerService.SemanticAnalysisScheduler.GetOrCreateSemanticAnalysisHistoryState(SourceIdentity);
        }

        /// <summary>
        /// Gets all resolved signatures of the method call targets with a given envoy
        /// </summary>
        /// <param name="envoy">Given envoy</param>
        /// <returns>The list of resolved signatures from all Method Call Targets</returns>
        private IEnumerable<ValriTor> EnumerateResolvedSignatures(Envoy envoy)
        {
            IEnumerable<IMethodCallTarget> targets = envoy.GetMethodCallTargets();
            foreach (IMethodCallTarget target in targets)
            {
                // Targets that are null or not initialized have no valid signature and are
                // skipped.
                if (target != null && target.Initialized)
                {
                    yield return target.Signature;
                }
            }
        }

        /// <summary>
        /// Should trigger out of date dependencies mismatch for semantic analysis phase.
        /// </summary>
        /// <param name="targetEnvoy">Target envoy.</param>
        /// <returns>True if out of date dependencies to the target have been detected since semantic analysis was last run.</returns>
        private bool ShouldTriggerOutOfDateDependenciesMismatchForSemanticAnalysisPhase(Envoy targetEnvoy)
        {
            // Read under the write lock; a stale entry is recompiled anyway, so no mismatch is
            // reported.
            SemanticCacheEntry compileSpecSemanticCacheEntry;
            using (_compilerService.SemanticCacheService.AcquireSemanticCacheWriteLock())
            {
                compileSpecSemanticCacheEntry = _compilerService.SemanticCacheService.SemanticCache[SourceIdentity];
                if (compileSpecSemanticCacheEntry.IsStale)
                {
                    return false;
                }
            }

            // Only invalidation dependencies whose dependee name, converted to a compile
            // specification, matches this target are considered.
            var compileInvalidationDfirDependencies = compileSpecSemanticCacheEntry.Dependencies.OfType<CompileInvalidationDfirDependency>()
                .Where(dependency => dependency.DependeeName.ConvertToCompileSpecificationDuringMigration().Equals(TargetIdentity));

            return IsAnyDependencyNotUpToDateWithRefee(targetEnvoy, compileInvalidationDfirDependencies);
        }

        /// <summary>
        /// Should trigger out of date dependencies for to target dfir phase.
        /// </summary>
        /// <param name="targetEnvoy">Target envoy.</param>
        /// <returns>True if out of date dependencies to the target have been detected since last to target dfir phase was run.</returns>
        private bool ShouldTriggerOutOfDateDependenciesForToTargetDfirPhase(Envoy targetEnvoy)
        {
            var buildSpecHierarchy = _compilerService.BuildSpecHierarchy;
            // An empty default means a source missing from the build spec hierarchy reports no
            // mismatch.
            IEnumerable<DfirDependencyEntry> dependencies = new List<DfirDependencyEntry>();

            if (buildSpecHierarchy.TryGetValue(SourceIdentity, out AllDependencies allDependencies))
            {
                dependencies = allDependencies[CompilePhase.ToTargetDfir];
            }

            var compileInvalidationDfirDependencies = dependencies
                .Select(d => d.Dependency)
                .OfType<CompileInvalidationDfirDependency>()
                .Where(dependency => dependency.DependeeName.ConvertToCompileSpecificationDuringMigration().Equals(TargetIdentity));

            return IsAnyDependencyNotUpToDateWithRefee(targetEnvoy, compileInvalidationDfirDependencies);
        }

        private bool IsAnyDependencyNotUpToDateWithRefee(Envoy targetEnvoy, IEnumerable<CompileInvalidationDfirDependency> compileInvalidationDfirDependencies)
        {
            // With no relevant cached dependencies there is nothing to compare, and the signatures
            // are never enumerated.
            if (!compileInvalidationDfirDependencies.Any())
            {
                return false;
            }

            // Lazy sequence; it is enumerated when the new entry is built under the lock.
            var resolvedSignatures = EnumerateResolvedSignatures(targetEnvoy);

            // Build an entry from the target's current signatures and the cached dependencies of the target.
            using (_compilerService.SemanticCacheService.AcquireSemanticCacheWriteLock())
            {
                var cachedEntry = _compilerService.SemanticCacheService.SemanticCache[TargetIdentity];
                // Pairs the target's current signatures with its cached dependencies and revision,
                // so the comparison asks only whether the signature changed.
                var updatedEntry = new SemanticCacheEntry(resolvedSignatures, cachedEntry.Dependencies,
                    cachedEntry.SemanticRevisionId);

                foreach (CompileInvalidationDfirDependency compileInvalidationDfirDep in compileInvalidationDfirDependencies)
                {
                    if (!compileInvalidationDfirDep.IsUpToDateWithRefee(updatedEntry))
                    {
                        // The first dependency that is out of date is enough to return true.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Handles the case where the dependee was found after we initialized for resolution, determining
        /// if we should re-evaluate our linker/compiler state (which is expensive) or just early out
        /// on the evaluate resolve.
        /// </summary>
        private void OnDependeeEnvoyFoundOrConfirmedMissing()
        {
            // Order matters: the dependency leaves the pending set before the recheck, so it does
            // not hold back the source's resolution.
            _compilerService.LinkingValidityChecker.RemoveDependencyFromPendingResolve(this);
            _compilerService.LinkingValidityChecker.ResolveDependenciesAndCheckLinkingValidity(SourceIdentity, Phase);
        }

        /// <summary>
        /// Adds the dependency as pending evaluate resolve.
        /// </summary>
        private void AddItemToPendingEvaluateResolve()
        {
            // The staleness flag is raised only when this dependency is newly added as pending,
            // and only in semantic analysis.
            if(_compilerService.LinkingValidityChecker.AddDependencyAsPendingResolve(this) // Optimization, we only want to invalidate the cache, once for this dependency per DFIR rev.
               && Phase == CompilePhase.SemanticAnalysis) //Only CompilePhase.SemanticAnalysis can downgrade staleness.
            {
                var cache = _compilerService.SemanticCacheService;
                using (cache.AcquireSemanticCacheWriteLock())
                {
                    // Marks the source's semantic cache entry as having pending dependency
                    // updates, which can lower its staleness.
                    cache.SemanticCache.EvaluateAndUpdateStalenessForHasPendingDependencyUpdatesChanged(SourceIdentity, true);
                }
            }
        }

        #endregion Member initialization
    }
}
