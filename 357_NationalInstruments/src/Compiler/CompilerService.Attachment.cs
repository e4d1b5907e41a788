using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Class that serves as a compiler. Handles frontend and/or backend compilation. 
    /// Can also serve as an AST serializer.
    /// </summary>
    [DebuggerDisplay("CompilerService for {AssociatedEnvoy}")]
    public abstract partial class CompilerService :
        EnvoyService, IModelObserver, IDependencyTargetExportChanged,
        IUseComposition, IReferencedFileRefreshedObserver, IUserPriorityEnvoyService
    {
        /// <summary>
        /// Try to resolve this compilable name.
        /// Null might be return if the name is not in resolvable scope (see GetResolvableScope).
        /// </summary>
        /// <param name="name">Name to resolve.</param>
        /// <returns>Envoy of name or null if it could not be resolved.</returns>
        protected internal Envoy Resolve(QualifiedName name)
        {
            return LinkingValidityChecker.Resolve(name).FirstOrDefault();
        }

        /// <summary>
        /// Attempts to find the Envoy of given name searching only through the children of the parent
        /// scope of this envoy.
        /// </summary>
        /// <param name="name">Name to find.</param>
        /// <returns>Envoy of name or null if it could not be resolved.</returns>
        protected internal Envoy FindEnvoy(CompilableEnvoyName name)
        {
            return LinkingValidityChecker.FindEnvoy(name);
        }

        private void AddDependencyObservees(IEnumerable<DfirDependencyEntry> newDependencies, CompilePhase phase, IReadOnlyDictionary<QualifiedName, Envoy> resolvedDependencies)
        {
            foreach (var dependencyEntry in newDependencies)
            {
                if (ShouldObserveDependency(dependencyEntry))
                {
                    var dependencyName = dependencyEntry.Dependency.DependeeName.QualifiedName;

                    // Only dependencies already resolved to an envoy that offers an
                    // IMethodCallTarget are observed. Others are silently skipped.
                    if (resolvedDependencies.TryGetValue(dependencyName, out var dependee))
                    {
                        var methodCallTarget = dependee.QueryService<IMethodCallTarget>().FirstOrDefault();
                        if (methodCallTarget != null)
                        {
                            AddDependencyObservee(dependencyName, methodCallTarget, phase);
                        }
                    }
                }
            }
        }
        internal void AddDependencyObservee(QualifiedName dependencyName, IMethodCallTarget methodCallTarget, CompilePhase phase)
        {
            var signatureObserverProperties = GetSignatureObserverProperties(methodCallTarget);
            // With the base implementation, which returns no properties, nothing is observed or
            // cached. Derived services opt in by overriding this.
            if (!signatureObserverProperties.Any())
            {
                return;
            }

            methodCallTarget.AddObserver(this, signatureObserverProperties);

            if (!_cachedDependencyObservees.TryGetValue(dependencyName, out var phasedDependencyObservees))
            {
                phasedDependencyObservees = new PhaseBuckets<IMethodCallTarget>();
                _cachedDependencyObservees.Add(dependencyName, phasedDependencyObservees);
            }
            // Each phase keeps at most one target for a name. A later add for the same phase
            // overwrites the earlier one.
            phasedDependencyObservees[phase] = methodCallTarget;
        }

        /// <summary>
        /// A signature property (<see cref="GetSignatureObserverProperties"/>) of an observed method call target
        /// changed: the graph that calls it is no longer current, so it is analyzed and compiled again.
        /// </summary>
        public virtual void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement is IMethodCallTarget methodCallTarget
                && _cachedDependencyObservees.Values.Any(observees => observees.GetBucketsThisPhaseAndEarlier(CompilePhase.TargetCompile).Contains(methodCallTarget)))
            {
                TriggerCompileRespectingDeferral(CompileInvalidationMode.InvalidateDfir);
            }
        }

        /// <summary>Components of an observed target don't change the signature its callers link against.</summary>
        public virtual void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <summary>Components of an observed target don't change the signature its callers link against.</summary>
        public virtual void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <summary>
        /// An observed method call target left its tree: its callers can no longer link against it, so they are
        /// analyzed again.
        /// </summary>
        public bool ModelDetached(Element modelElement)
        {
            if (modelElement is IMethodCallTarget)
            {
                TriggerCompileRespectingDeferral(CompileInvalidationMode.InvalidateDfir);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Use a tiny string specific to this service in order to save memory
        /// There may be multiple observers on a method call target.
        /// </summary>
        protected virtual IEnumerable<string> GetSignatureObserverProperties(IMethodCallTarget methodCallTarget)
        {
            return Enumerable.Empty<string>();
        }

        private void RemoveDependencyObservees(IEnumerable<DfirDependencyEntry> oldDependencies, CompilePhase phase)
        {
            foreach (var dependencyEntry in oldDependencies)
            {
                if (ShouldObserveDependency(dependencyEntry))
                {
                    var dependencyName = dependencyEntry.Dependency.DependeeName.QualifiedName;

                    if (_cachedDependencyObservees.TryGetValue(dependencyName, out var phasedDependencyObservees))
                    {
                        // Only the given phase's slot is cleared. The observer is removed, and the
                        // entry dropped, only when no phase still references the name.
                        var key = phasedDependencyObservees[phase];
                        phasedDependencyObservees[phase] = null;
                        if (phasedDependencyObservees.EveryPhaseIsNull())
                        {
                            if (key != null)
                            {
                                key.RemoveObserver(this);
                            }
                            _cachedDependencyObservees.Remove(dependencyName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only compile-invalidation dependencies on top-level names are observed. Names with a
        /// subscope are ignored on both add and remove, which keeps the two in step.
        /// </summary>
        private bool ShouldObserveDependency(DfirDependencyEntry dependencyEntry) => dependencyEntry.Dependency is CompileInvalidationDfirDependency
                                                                                && !dependencyEntry.Dependency.DependeeName.HasSubscope;

        internal void AddOrRemoveOneCodeDependencyDirtyHandler(bool addHandler, CompileSpecification dependencySourceCompileSpecification, CompileSpecification dependencyTargetCompileSpecification, Envoy dependencyTargetEnvoy, ModelDirtiedEventHandler dirtyEventHandler)
        {
            var dependencyEnvoyCompilerService = GetCompilerService(dependencyTargetEnvoy);
            if (dependencyEnvoyCompilerService != null)
            {
                // The handler dictionary belongs to the dependee's compiler service, keyed by the
                // dependee's compile specification. The source specification parameter is not
                // used.
                var hasHandlers = dependencyEnvoyCompilerService._modelDirtiedHandlers.ContainsKey(dependencyTargetCompileSpecification);
                if (addHandler)
                {
                    if (!hasHandlers)
                    {
                        // if no handlers exist for this envoy yet, just assign this handler
                        dependencyEnvoyCompilerService._modelDirtiedHandlers[dependencyTargetCompileSpecification] = dirtyEventHandler;
                    }
                    else
                    {
                        // Combine this handler with existing handlers
                        dependencyEnvoyCompilerService._modelDirtiedHandlers[dependencyTargetCompileSpecification] = (ModelDirtiedEventHandler)Delegate.Combine(dependencyEnvoyCompilerService._modelDirtiedHandlers[dependencyTargetCompileSpecification], dirtyEventHandler);
                    }
                }
                else if (hasHandlers)
                {
                    // remove the handler
                    dependencyEnvoyCompilerService._modelDirtiedHandlers[dependencyTargetCompileSpecification]
                        = (ModelDirtiedEventHandler)Delegate.Remove(dependencyEnvoyCompilerService._modelDirtiedHandlers[dependencyTargetCompileSpecification], dirtyEventHandler);

                    // remove empty handlers so nothing will be called
                    if (dependencyEnvoyCompilerService._modelDirtiedHandlers[dependencyTargetCompileSpecification] == null)
                    {
                        dependencyEnvoyCompilerService._modelDirtiedHandlers.Remove(dependencyTargetCompileSpecification);
                    }
                }
            }
            else
            {
                Log.ReportError(3360755851u,
                    $"Unable to find a compiler service for a document: {dependencyTargetEnvoy.Name}");
            }
        }

        internal void AddOrRemoveCodeDependencyDirtyHandler(bool addHandler, CompileSpecification compileSpecification, IEnumerable<DependeeNameWithDependencyStatus> codeDependencyChanges, ModelDirtiedEventHandler dirtyEventHandler)
        {
            foreach (var changeWithDependencyStatus in codeDependencyChanges)
            {
                // Dependees that cannot be found among the parent scope's children are skipped
                // without any error.
                var otherEnvoy = FindEnvoy(changeWithDependencyStatus.DependeeName.ConvertToCompilableDefinitionNameDuringMigration().GetCompilableEnvoyName());
                if (otherEnvoy != null)
                {
                    AddOrRemoveOneCodeDependencyDirtyHandler(addHandler,
                        compileSpecification,
                        changeWithDependencyStatus.DependeeName.ConvertToCompileSpecificationDuringMigration(),
                        otherEnvoy, dirtyEventHandler);
                }
            }
        }

        /// <inheritdoc/>
        public async Task HandleOwningComponentNameChangedAsync(QualifiedName oldComponentQualifiedName)
        {
            // Ensures listeners and the scheduler are set up before the rename is processed, even
            // when the envoy was not yet resolved.
            CompleteInitialization();
            var oldOwningComponentRuntimeName = oldComponentQualifiedName.ToComponentRuntimeName();

            // create a fictitious, old compilableEnvoyName just for the sake of finding all entries in the compile spec cache 
            // with the same path and name.
            var oldCompilableEnvoyName = new CompilableEnvoyName(AssociatedEnvoy.MakeAbsoluteQualifiedName(), oldOwningComponentRuntimeName);
            var currentCompileableName = AssociatedEnvoy.GetCompilableEnvoyName();
            
            // We take a snapshot of the compile specifications with the same name as the combined prefix of the path + file name
            // The old compile specification will contain the old owning component name.
            // If other envoys depend upon these compile specifications then they need to be recompiled
            var allCompileSpecificationsWithName = CompileSharedLookupTables.GetAllCompileSpecificationsWithName(oldCompilableEnvoyName);

            // We need to invalidate the semantic analysis result and DFIR result of the old compile specifications as well as removing the old compile 
            // specification from the persistent cache
            UpdateEnvoyNameChanged(currentCompileableName, oldCompilableEnvoyName, BuildSpecChangeReason.OwningComponentRuntimeNameChanged);

            // A set, so a caller reached through several compile specifications is recompiled only
            // once.
            var outdatedCallers = new HashSet<QualifiedName>();
            foreach (var compileSpecification in allCompileSpecificationsWithName)
            {
                outdatedCallers.AddRange(GetDependersWithOutdatedComponentName(compileSpecification));
            }

            await CompileOutdatedCallersAsync(outdatedCallers);
        }

        private async Task CompileOutdatedCallersAsync(HashSet<QualifiedName> outdatedCallers)
        {
            foreach (var callerQualifiedName in outdatedCallers)
            {
                var resolvedCallers = await _project.ResolveAsync(callerQualifiedName);
                foreach (var envoy in resolvedCallers)
                {
                    // Checked for each envoy because detach can happen during the await. Once it
                    // does, all remaining callers are skipped.
                    if (!IsCompilerServiceInValidState)
                    {
                        return;
                    }
                    // Global variables are application instance scoped and there will only be one CompilerService attached
                    // to any such envoy. It will be for the prototype, but may not be for the instance.
                    envoy.GetCompilerService()?.HandleOnCalleeComponentNameChanged();
                }
            }
        }

        // The compile specification caller is assumed to have an outdated componentname for 
        // the compile, if the amount of relevant cache hits that the callee has from the caller with set revision ids 
        // are lesser than the amount of relevant cache hits that the callee has from the caller with unset revision ids.
        // This is beause the callee will be setting a new revision id for the caller on compilation in case of a component name change. 
        // Additionally, in cases where the callee's caller is someone else i.e caller != callerOfOldCompileSpecification
        // a compiled compile specification of the parent compiled with a component name, 
        // when the inner callee has a different running name, will result in a back end compile of the parent that uses component names.
        // With old cached code locations and a new cached code location, this will provide a mismatch and therefore will need to recompile. 
        // We will receive all compile spec cache hits for the caller, both those which have revision ids and those which don't.
        // We also care about the case in which the caller's compilespec was not found in the backend and recompiled if not found to be outdated.
        // This is done because for a caller's compile spec which has outdated cached locations, the back end compile will report compile cache hits
        // only for the cached DFIR and then for each session it chain will be invalidated as none of the subsequent sessions will be found.
        // Therefore in the even that the backend was not yet initialized, and for each session compile cache hits were not recorded
        // we will receive mistaken results. Hence there we will use the information in the persistent cache.
        private IEnumerable<QualifiedName> GetDependersWithOutdatedComponentName(CompileSpecification dependee)
        {
            QualifiedName name;
            var currentComponentName = dependee.EditorName.OwningComponentRuntimeName;
            // Yields every caller whose stored owning component name differs from the dependee's
            // current one. For example, if the dependee is now under "B" and two callers were
            // compiled against "A", both are returned.
            foreach (var callerCompileSpecification in PersistentDependenciesCache.GetDependers(dependee))
            {
                // only look at compile spec versions of caller with differing component names.
                if (callerCompileSpecification.EditorName.OwningComponentRuntimeName == currentComponentName)
                {
                    continue;
                }
                name = callerCompileSpecification.EnvoyName.QualifiedName;
                yield return name;
            }
        }

        private void HandleOnCalleeComponentNameChanged()
        {
            // We need to remove the back end cache to make sure it is compiled prototype. 
            _targetCompiler?.RemoveFromInMemoryAndOnDiskCache(AssociatedEnvoy.GetCompilableEnvoyName());
            DependenciesCache.RemoveBuildSpecHierarchy(AssociatedEnvoy, AssociatedEnvoy.GetCompilableEnvoyName());

            CompilerEventSource.Log.SemanticAnalysisInvalidated(DefaultCompileSpecification, new[] { "Callee ComponentName changed" });

            // The filter accepts every compile specification, and the invalidation happens with
            // respect to the deferral handlers.
            TriggerCompileRespectingDeferralCore(s => true,
                CompileInvalidationMode.InvalidateCompileForNonUserEdit);
        }

        /// <inheritdoc/>
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            if (IsCompilerServiceInValidState)
            {
                // defer notifications when we should (on startup, for example), otherwise handle immediately
                if (envoy.IsDeferringExportsChangedNotifications())
                {
                    this.DeferHandling(envoy, data);
                    return AsyncHelpers.CompletedTask;
                }
                // The property list is passed as a lambda, so the string is only built if the
                // event source is logging.
                CompilerEventSource.Log.SemanticAnalysisInvalidatedForExportsChanged(DefaultCompileSpecification, envoy,
                    () => string.Join(", ", GetSignatureObserverProperties(envoy.GetMethodCallTarget()).Where(p => data.HasChangedProperty(p))));
                CompilerEventSource.Log.SemanticAnalysisInvalidated(DefaultCompileSpecification, new[] { "Invalidating due to exports changed" });

                TriggerCompileRespectingDeferralCore(AffectsAllBuildSpecs,
                    CompileInvalidationMode.InvalidateDfir);
            }
            return AsyncHelpers.CompletedTask;
        }

        internal bool IsDeferring
        {
            get
            {
                // If we are no longer in a valid state i.e  _compilableModel is set, or the _completedInitialization is false, 
                // early return indicating that we are deferring
                if (!IsCompilerServiceInValidState || !HasCompletedInitialization)
                {
                    return true;
                }

                // Any single registered handler is enough to defer triggers.
                return _compileDeferringOperationHandlers.Any(handler => handler.ShouldDeferTrigger);
            }
        }

        private bool IsDeferringInvalidation
        {
            get
            {
                // If we are no longer in a valid state i.e  _compilableModel is set, or the _completedInitialization is false, 
                // early return indicating that we are deferring
                if (!IsCompilerServiceInValidState || !HasCompletedInitialization)
                {
                    return true;
                }
                // Same rule as IsDeferring, but it asks the handlers about invalidation instead of
                // about triggering.
                return _compileDeferringOperationHandlers.Any(handler => handler.ShouldDeferInvalidation);
            }
        }

        /// <summary>
        /// Determines whether dependency initialization in compiler service completes before completion of compiler service instantiation.
        /// </summary>
        protected virtual bool IsDependencyInitializationDeferralEnabled => true;
        private static bool AffectsAllBuildSpecs(CompileSpecification name) => true;

        private void CreateProperties(Envoy associatedEnvoy)
        {
            lock (_compilePropertiesLock)
            {
                var name = AssociatedEnvoy.GetCompilableEnvoyName();

                // Make sure there is not an already attached one
                if (_project != null)
                {
                    Log.ReportError(2192069278u,
                        $"Already attached for {name}");
                }

                associatedEnvoy.AddObserver(this);
                associatedEnvoy.RegisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);

                // Set all the properties
                _project = associatedEnvoy.Project;
                _anyMocCompiler = _project.GetAnyMocCompiler();
                _associatedEnvoyName = AssociatedEnvoy.GetCompilableEnvoyName();
                var dependencyQualifiedScope = AssociatedEnvoy.ParentScope;
                // Falls back to the parent scope when no separate dependency resolution scope is
                // defined.
                var resolvableScope = dependencyQualifiedScope.GetDependencyResolutionScope() ?? dependencyQualifiedScope;

                
                _dependencyManager = new CompilerQualifiedDependencyManager(this, dependencyQualifiedScope);
                // The treeSearchScope will be resolved once in the beginning, therefore is set after creation.
                LinkingValidityChecker = new LinkingValidityChecker(this, resolvableScope, _dependencyManager);

                //The dependenciesCache has been created before any envoy is resolved.
                //We get the ids in the independency valid state of this envoy the first time to initiate the _currentRevisionIdsOnLoad. 
                //If we skip this, on the first occasion of the getter being called, the currentRevison ids would get initialized to the last task 
                //that wrote to the cache, which would be the AddRevisionInformation to the dependenciesCache from the last save made to the dirty state of the last envoy loaded.
                //This will signal a revision change for all the dependees of this envoy due to proposed Revision changing reasons which is unnecessary
                //We do this before the addition of the backendcompiler as a listener to the cacheevents does not call them when a section is loaded from cache.
                DependenciesCache.SetCurrentRevisionIdsOnLoad(name);
                // Needed first here so _invalidator and the URI check can use it.
                // CompleteInitialization fetches it again because the target compiler may only
                // become available later.
                _targetCompiler = GetOrCreateTargetCompiler();

                // Can be null if from a different project set (like a vilib)
                if (_targetCompiler != null)
                {
                    _invalidator = new Invalidator(this, _targetCompiler, _pendingCompileFilters);
                    InvalidateIfUriChanged(associatedEnvoy, name);
                    _targetCompiler.OnEnvoyCreated(name);
                }
                _componentSymbolTableAggregationService = associatedEnvoy.QueryInheritedService<ComponentSymbolTableAggregationService>().FirstOrDefault();
                if (_componentSymbolTableAggregationService != null)
                {
                    _componentSymbolTableAggregationService.SymbolChanged += HandleSymbolChanged;
                }
                ConnectToModel();
            }

            // Add on attach outside of the lock. Callbacks from the disk cache can occur
            // before the lock is released and can WriteLock, which will cause deadlock with the
            // read lock that happens implicitly when we add observers to the model.  
            SemanticCacheService.OnCompilerServiceAttach(this);
        }

        /// <summary>
        /// Each CompilerService need to dynamically register own Required CompileDeferringOperationHandler to the list.
        /// </summary>
        private void RegisterRequiredCompileDeferringOperationHandlers()
        {
            _overloadGroupsAreLoadingCompileDeferringOperationHandler = new OverloadGroupsAreLoadingCompileDeferringOperationHandler(this);
            _compileDeferringOperationHandlers.Add(_overloadGroupsAreLoadingCompileDeferringOperationHandler);
        }

        internal void OnEnvoyResolved()
        {
            CompleteInitialization();
        }

        private void CompleteInitialization()
        {
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            // We need to do this all after the envoy for this compiler service is resolved.
            var name = AssociatedEnvoy.GetCompilableEnvoyName();
            // Checked before the lock and again inside it. Detach or another initializer may have
            // run in between, and the second check makes the body run at most once per attach.
            lock (_compilePropertiesLock)
            {
                if (!IsCompilerServiceInValidState)
                {
                    return;
                }

                if (HasCompletedInitialization)
                {
                    return;
                }
                _targetCompiler = GetOrCreateTargetCompiler();

                // Can be null if from a different project set (like a vilib)
                if (_targetCompiler != null)
                {
                    // Be sure to do this before what we are about to do in the
                    // next section or we could get double entries. See method comments
                    // for more info.
                    _targetCompiler.AddCacheInvalidationListener(name,
                        HandleInvalidatedBackEndCompile);

                    _targetCompiler.AddCompileSpecificationRemovedListener(HandleCompileSpecificationRemoved);
                    _targetCompiler.AddCompileSpecificationAddedListener(HandleCompileSpecificationAdded);
                }

                // TargetCompiler is read here even when _targetCompiler was null above, so that
                // property must handle that case.
                CompileSharedLookupTables.RemoveStaleCompileSpecificationsWithName(AssociatedEnvoy.GetCompilableEnvoyName(), TargetCompiler.TargetCompilerIdentity);

                // Start semantic analysis scheduling for primary CompileSpecification
                SemanticAnalysisScheduler.OnEnvoyResolved(name);

                // Register the semantic cache callbacks 
                SemanticCacheService.SemanticCache.RegisterForStateChanges(name,
                    new SemanticCacheEntryStateChangedCallback(OnSemanticStalenessStateChanged));

                // Queue up an activity to wait for all dependencies of all versions to
                // have been resolved and then prime the persistent cache to 
                // make the persistent cache valid for all signals.
                StartDependencyInitializationActivity(name);
                // Set last, so IsDeferring keeps returning true until every registration above is
                // done.
                _completedInitialization = true;
            }
        }

        private void StartDependencyInitializationActivity(CompilableEnvoyName name)
        {
            var priorityToken = AssociatedEnvoy.AssociatedWorkerPriority;
            // These are captured before the background activity starts so it keeps working on the
            // objects current at scheduling, even if detach later clears the fields.
            var cacheToPrime = PersistentCache;
            var activityManager = _project.ScheduledActivityManager;
            var linkingValidityCheckerToInitialize = LinkingValidityChecker;
            AsyncHelpers.IgnoreAwait(
                activityManager.RunBackgroundActivityAsync(priorityToken, "InitializeDependenciesFromCacheAndRegisterExecutableStateChangedHandler", async () =>
            {
                // If the dependency hierarchy for this name can already be read from the
                // persistent cache, the slow dependency resolution and revision update are
                // skipped.
                if (TryPrimeBuildSpecHierarchy(name, cacheToPrime))
                {
                    // We were able to prime then the graph so we don't need to await the
                    // resolution of the dependencies and invalidation of revision ids
                    return;
                }

                await DependenciesCache.InitializeFromDependencyLocationCacheAsync(cacheToPrime).ConfigureAwait(true);

                //UpdateRevisionIdsForDependenciesAsync will cause the cached results to invalidate
                await UpdateRevisionIdsForDependenciesAsync(DefaultCompileSpecification).ConfigureAwait(true);

                PreloadCode(DependenciesCache.GetResultsForValidDependency(name), activityManager);

                // The LinkingValidityChecker now relies on the DependssOnModel, and there is no point
                // in validating linking before the DependsOnModel is initialized.
                linkingValidityCheckerToInitialize.OnInitializationComplete();
            }));
        }

        private bool TryPrimeBuildSpecHierarchy(CompilableEnvoyName name, IPersistentCache cache)
        {
            if (!(cache is null))
            {
                // Try to prime the build spec hierarchy.
                try
                {
                    if (IsCompilerServiceInValidState)
                    {
                        // The lookup is done only for its side effect of loading or priming the
                        // hierarchy. Any exception that may be caught just means priming failed
                        // and the caller falls back.
                        _ = ((IInternalDependenciesCache)cache.DependenciesCache)[name];
                        return true;
                    }
                }
                catch (Exception e) when (e.ShouldExceptionBeCaught())
                {
                }
            }
            return false;
        }

        internal void InvalidateIfUriChanged(Envoy associatedEnvoy, CompilableEnvoyName name)
        {
            // If the file has changed between sessions, the Url will need to be updated
            // because our loaded cache uses it
            if (_targetCompiler.InvalidateIfUriChanged(associatedEnvoy, name))
            {
                // A changed file location makes every cached result for this envoy unusable, so
                // all compile specifications are cancelled and invalidated.
                CancelAndInvalidateCompile(spec => true, CompileInvalidationMode.InvalidateCompileForNonUserEdit);
            }
        }

        private void AddDefaultEagerCompileCompileSpecificationsToSharedLookupTables()
        {
            foreach (var compileSpecificationInfo in CompileSpecificationsForEagerCompileWithDefault)
            {
                CompileSharedLookupTables.AddCompileSpecificationToCache(compileSpecificationInfo.Key);
            }
        }

        private void OnSemanticStalenessStateChanged(CompileSpecification compileSpecification,
            SemanticCacheEntryStateChangedReason reason)
        {
            // If the compiler service is no longer valid return
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            // If the compiler service is valid trigger the semantic analysis complete event if sema analysis
            // has completed
            if (reason == SemanticCacheEntryStateChangedReason.IsTrusted &&
                SemanticCacheService.SemanticCache[compileSpecification].IsTrusted)
            {
                OnSemanticAnalysisCompleted(new SemanticAnalysisCompletedEventArgs(compileSpecification));
            }
            // If semantic analysis was stale because of a dependency invalidation, a new semantic analysis will have to be scheduled
            // in the background to represent the state
            else if (reason == SemanticCacheEntryStateChangedReason.InvalidatedByDependency &&
                SemanticCacheService.SemanticCache[compileSpecification].IsStale)
            {
                TriggerSemanticAnalysisForDependencyInvalidation(compileSpecification);
            }
        }

        private void TriggerSemanticAnalysisForDependencyInvalidation(CompileSpecification compileSpecification)
        {
            // Runs as a UI activity, because triggering a compile from the cache callback thread
            // is not done directly.
            AsyncHelpers.IgnoreAwait(ScheduledActivityManager.RunUIActivityAsync("TriggerSemanticAnalysisForDependencyInvalidation", () =>
            {
                TriggerCompileRespectingDeferral(compileSpecification, CompileInvalidationMode.InvalidateDfir);
            }));
        }

        private void HandleSymbolChanged(object sender, SymbolChangedEventArgs e)
        {
            RespondToDefaultBuildSpecChange(AssociatedEnvoy.GetCompilableEnvoyName(), BuildSpecChangeReason.SymbolsChanged);
        }

        /// <inheritdoc />
        protected void HandleSymbolChangeOnFileRefreshed()
        {
            CompleteInitialization();
            InvalidateCompilerCachesInResponseToDefaultBuildSpecChange(AssociatedEnvoy.GetCompilableEnvoyName(), BuildSpecChangeReason.SymbolsChanged);
        }

        /// <summary>
        /// Overrides envoy attaching events.
        /// </summary>
        /// <param name="associatedEnvoy">Envoy.</param>
        protected sealed override void OnAttached(Envoy associatedEnvoy)
        {
            BeforeOnAttached(associatedEnvoy);

            // Holds the envoy's model read lock and then _attachDetachLock for the whole attach.
            // Every caller of AcquireAttachDetachLock takes them in that order, so attach and
            // detach cannot interleave.
            using (AcquireAttachDetachLock(associatedEnvoy))
            {
                // Occasionally, the .NET reflective load will fail on our service, so we prevent that from
                // blowing our entire load.
                if (_attached)
                {
                    return;
                }
                // Set before attach work runs, so a second OnAttached for the same service returns
                // early instead of registering observers and handlers twice.
                _attached = true;
                OnAttachedCore(associatedEnvoy);
                associatedEnvoy.SelfOrAncestorReparented += OnEnvoySelfOrAncestorReparented;
                // Re-entrant lock: CreateProperties takes _compilePropertiesLock again, which the
                // same thread may do. SemanticCacheService.OnCompilerServiceAttach inside
                // CreateProperties still runs while this outer lock is held.
                lock (_compilePropertiesLock)
                {
                    try
                    {
                        CreateProperties(associatedEnvoy);
                    }
                    catch (Exception e)when (e.ShouldExceptionBeCaught()) // This only catches exceptions which are not OperationCanceledException
                    {
                        CleanupProperties();
                        throw;
                    }
                }
                base.OnAttached(associatedEnvoy);
            }
        }

        /// <summary>
        /// Called when the CompilerService is attached to the Envoy.
        /// </summary>
        /// <param name="associatedEnvoy">The Envoy associated with the service.</param>
        private protected virtual void BeforeOnAttached(Envoy associatedEnvoy)
        {
        }

        /// <summary>
        /// Called when the CompilerService is attached to the Envoy.
        /// </summary>
        /// <param name="associatedEnvoy">The Envoy associated with the service.</param>
        protected virtual void OnAttachedCore(Envoy associatedEnvoy)
        {
        }

        private IDisposable AcquireAttachDetachLock(Envoy associatedEnvoy)
        {
            // The read lock is taken before the monitor and released after it. Keep that nesting
            // so a thread holding the monitor never waits on the model lock while another waits
            // the other way round.
            var modelReadLockDisposable = associatedEnvoy.AcquireModelReadLock();
            Monitor.Enter(_attachDetachLock);
            // The returned disposable must be disposed on the thread that acquired it, because
            // Monitor.Exit throws if another thread owns the monitor.
            return new DisposeAction(() =>
                                        {
                                            Monitor.Exit(_attachDetachLock);
                                            modelReadLockDisposable.Dispose();
                                        });
        }

        private void OnEnvoySelfOrAncestorReparented(object sender, SelfOrAncestorReparentedEventArgs eventArgs)
        {
            // Frontend Messages have a location which includes the Envoy name. After a reparent we will need to remove errors
            // belonging to Frontend messages with the old envoy name
            MessageScope.AllMessages.ClearBy(IsMessageForOldEnvoyName);

            OnEnvoySelfOrAncestorReparentedCore(sender, eventArgs);

            var persistentCache = PersistentCacheHelpers.GetInternalPersistentCache(_project);
            // Saving is only reported when there are no unsaved semantic changes and the reparent
            // did not produce a clone. The semantic-analysis-complete filter decides which specs
            // count as saved.
            if (!_hasUnsavedSemanticChanges && eventArgs.ClonedEnvoy == null)
            {
                persistentCache.FileSaved(AssociatedEnvoy,
                    AssociatedEnvoy.GetCompilableEnvoyName(), compileSpecification => IsPhaseComplete(compileSpecification, CompilePhase.SemanticAnalysis));
            }
        }

        private bool IsMessageForOldEnvoyName(IMessage message)
        {
            var frontEndMessage = message as FrontOrBackEndCompilerMessage;
            if (frontEndMessage == null)
            {
                return false;
            }
            // A message without a compile specification compares as Empty, which differs from any
            // real name, so it is cleared too.
            var envoyName = frontEndMessage.CompileSpecification?.EnvoyName ?? CompilableEnvoyName.Empty;
            return envoyName != AssociatedEnvoy.GetCompilableEnvoyName();
        }

        /// <summary>
        /// Handles envoy self or ancestor reparented.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="eventArgs">Event args.</param>
        protected virtual void OnEnvoySelfOrAncestorReparentedCore(object sender, SelfOrAncestorReparentedEventArgs eventArgs)
        {
        }

        private void CleanupProperties()
        {
            AssociatedEnvoy.SelfOrAncestorReparented -= OnEnvoySelfOrAncestorReparented;
            // Read before cleanup, because _project is set to null near the end of this method.
            var projectIsNotClosing = !_project.IsClosing;
            // this must also lock on attach/detach to avoid hitting this while a trigger is in action especially in the FrontEnd Compile
            lock (_compilePropertiesLock)
            {
                lock (_mocCompileRequestLock)
                {
                    // Pending MOC compile callbacks are invoked with triggerCancelled = true so
                    // their waiters finish instead of hanging after detach.
                    if (_mocCompileRequests != null && _mocCompileRequests.Any())
                    {
                        _mocCompileRequests.ForEach(a => a.Invoke(true /* triggerCancelled*/));
                        _mocCompileRequests.Clear();
                    }
                }

                if (_componentSymbolTableAggregationService != null)
                {
                    _componentSymbolTableAggregationService.SymbolChanged -= HandleSymbolChanged;
                    _componentSymbolTableAggregationService = null;
                }

                // Don't remove these tables if we are closing, because if we are reopening elsewhere it may have already been updated with new values
                if (projectIsNotClosing)
                {
                    DependenciesCache.RemoveBuildSpecHierarchy(AssociatedEnvoy, _associatedEnvoyName);
                    SemanticCacheService.OnEnvoyRemoved(_associatedEnvoyName);
                    RemoveFromComponentNameCache();
                }

                LinkingValidityChecker.OnCompilerServiceDetached();

                if (_compilableModel != null)
                {
                    DisconnectFromModel();
                }

                if (_targetCompiler != null)
                {
                    // This can be null when the compiler service is for a different project set (vilib)

                    

                    // Only remove this specific compile spec and cancel any outstanding or actively processing tokens (otherwise the body of this will no-op and be wasted)
                    // We want to cancel any outstanding work so further messages are not added to the scope
                    // This will mainly be for the test scenarios.
                    if (_defaultCompileInfo.Key != null)
                    {
                        _invalidator.CancelAndClearTokens(buildSpec => true,
                            CompileInvalidationMode.InvalidateCompile);

                        SemanticAnalysisScheduler.OnEnvoyDetach(_associatedEnvoyName);
                    }

                    // Unregistered only inside the _targetCompiler branch, and set to null
                    // afterwards. A later detach path must not use _dependencyManager.
                    _dependencyManager.UnregisterAll();
                    _dependencyManager = null;

                    if (projectIsNotClosing)
                    {
                        _targetCompiler.InvalidateSelfAndRefersOnDelete(_associatedEnvoyName);
                        AnyMocCompiler.InvalidateCacheOnModDateChange(_associatedEnvoyName);
                        DependenciesCache.MarkAsDeleted(_associatedEnvoyName);
                    }

                    _targetCompiler.RemoveCacheInvalidationListener(_associatedEnvoyName,
                        HandleInvalidatedBackEndCompile);
                    _targetCompiler.RemoveCompileSpecificationRemovedListener(HandleCompileSpecificationRemoved);
                    _targetCompiler.RemoveCompileSpecificationAddedListener(HandleCompileSpecificationAdded);
                }
                   
                if (projectIsNotClosing)
                {
                    // Remove all messages that were related to this compiler service
                    // Every time an envoy closes, its messages are cleared, and this
                    // process is expensive. If we are closing the entire project, we
                    // don't do this. 
                    MessageScope
                        .AllMessages
                        .ClearBy(message =>
                        {
                            var buildMessage = message as IFrontOrBackEndCompilerMessage;
                            if (buildMessage == null)
                            {
                                return false;
                            }
                            // Here a message without a specification maps to Empty, which never
                            // equals a real envoy name, so it is kept.
                            var envoyName = buildMessage.CompileSpecification?.EnvoyName ?? CompilableEnvoyName.Empty;
                            return envoyName == _associatedEnvoyName;
                        });
                }

                UnregisterExecutableStateChangedHandler();
                // Detach resets these to null, so code that runs afterwards must tolerate null
                // _project, _targetCompiler and _invalidator.
                _defaultCompileInfo = new KeyValuePair<CompileSpecification, EagerCompileInfo>(null, null);
                _executionService = null;
                _project = null;
                _anyMocCompiler = null;
                _targetCompiler = null;
                // Undoes the AddObserver and RegisterAbsoluteNameChangedCallback made in
                // CreateProperties. The two must stay paired.
                AssociatedEnvoy.RemoveObserver(this);
                AssociatedEnvoy.UnregisterAbsoluteNameChangedCallback(OnAbsoluteNameChanged);

                ClearModelDirtiedHandlers();

                DisposeLockedSourceFileForSemanticAnalysis();
                _invalidator?.OnCompilerServiceDetach();
                _invalidator = null;
            }
        }

        private void ClearModelDirtiedHandlers()
        {
            _modelDirtiedHandlers.Clear();
            _createdModelDirtiedHandlers.Clear();
        }

        private void AcquireLockedSourceFileForSemanticAnalysis()
        {
            // Acquired at most once. Repeated calls reuse the open lock until
            // DisposeLockedSourceFileForSemanticAnalysis releases it.
            if (_lockedSourceFileForSemanticAnalysis == null)
            {
                _lockedSourceFileForSemanticAnalysis = AcquireLockedSourceFile();
            }
        }

        private void DisposeLockedSourceFileForSemanticAnalysis()
        {
            _lockedSourceFileForSemanticAnalysis?.Dispose();
            _lockedSourceFileForSemanticAnalysis = null;
        }

        /// <summary>
        /// Overrides envoy detaching events.
        /// </summary>
        /// <param name="associatedEnvoy">Envoy.</param>
        protected sealed override void OnDetaching(Envoy associatedEnvoy)
        {
            using (AcquireAttachDetachLock(associatedEnvoy))
            {
                if (!_attached)
                {
                    Log.ReportError(2636730999u,
                        "Should never get into OnDetaching without calling attach.");
                }

                // When the detach will not dissociate the envoy, the service stays attached and
                // keeps all its state. _attached is left true in that case.
                if (!DetachWillDissociateEnvoy)
                {
                    return;
                }

                _attached = false;

                // CompilerServiceRegistry.Remove runs in finally, so the service is unregistered
                // even if OnDetachingCore or cleanup throws.
                try
                {
                    OnDetachingCore(associatedEnvoy);
                    lock (_compilePropertiesLock)
                    {
                        CleanupProperties();
                        base.OnDetaching(associatedEnvoy);
                    }
                }
                finally
                {
                    CompilerServiceRegistry.Remove(this);
                }
            }
        }

        /// <summary>
        /// Called when the Envoy is about to be detached from the CompilerService.
        /// </summary>
        /// <param name="associatedEnvoy">The Envoy associated with the service.</param>
        protected virtual void OnDetachingCore(Envoy associatedEnvoy)
        {
        }
    }
}
