using System.Collections.Generic;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Composition;
using System.Collections.Immutable;
using System.Threading;
using System.ComponentModel.Composition;


namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Service to associate with a file or component that drives semantic analysis and target bound compiling.
    /// </summary>
    public abstract partial class CompilerService : EnvoyService, IModelObserver, IDependencyTargetExportChanged, IUseComposition, IReferencedFileRefreshedObserver, IUserPriorityEnvoyService
    {
        #region Local Cache

        private void CancelAndInvalidateCompile(CompileFilters filters)
        {
            // CancelAndInvalidate with the filters.  There's a lot that needs to get thrown away here;
            // semantic analysis and loaded Overload Groups and such.
            foreach (var filtersForOneMode in filters.GetFiltersForAllModes())
            {
                // Modes with no filters are skipped, so no invalidation happens for modes the
                // caller did not ask for.
                if (filtersForOneMode.Any())
                {
                    // DefaultCompileSpecification is always included for every mode that has
                    // filters, even if none of the filters match it.
                    CancelAndInvalidateCompile(s => filtersForOneMode.Filters.Any(f => f(s)) || s == DefaultCompileSpecification, filtersForOneMode.Mode);
                }
            }
        }

        private void TriggerSemanticAnalysisAndCompileImmediately(CompileFilters filters, AsyncTaskPriorityToken priority)
        {
            // Some Envoys (e.g. projects or library containers) don't need an MoC compiler.
            // Since this method isn't virtual, this works around that.
            bool associatedProjectIsScratch = AssociatedEnvoy?.Project.IsScratchProject ?? true;
            if (Host.IsDisposed || CompilerDeveloperSettings.SkipCompile || associatedProjectIsScratch)
            {
                return;
            }
            if (!IsCompilerServiceInValidState)
            {
                return;
            }
            CompilerEventSource.Log.EventWithLinks(DefaultCompileSpecification, LinkedEvent.TriggerFrontEndBackEndCompileImmediatelyWithFilter, LinkedEventMode.Optional, LinkedEvent.NoPendingCompiles);

            // The source file is kept in memory for the whole invalidation pass, so the model
            // cannot be unloaded while specifications are invalidated and requests are queued. The
            // lock is disposed on every return path, including the early return inside.
            using (AcquireLockedSourceFile())
            {
                lock (_compilePropertiesLock)
                {
                    // The state is checked again after taking _compilePropertiesLock because it
                    // may have changed since the unlocked check above. The first check only avoids
                    // taking the locks when there is nothing to do.
                    if (!IsCompilerServiceInValidState)
                    {
                        return;
                    }
                    _inTriggerSemanticAnalysisAndCompileImmediately = true;
                    var compilableEnvoyName = AssociatedEnvoy.GetCompilableEnvoyName();  
                    // If new CompileSpecifications were added by this TriggerSemanticAnalysisAndCompileImmediately, the CompileSpecificationsForEagerCompileWithDefault enumeration would get
                    // invalidated when we then try to enumerate it. This caused bugs before and was fixed by copying the dictionary's values set.
                    // In this fix, there is still an edge case: new CompileSpecifications could also be added by TriggerSemanticAnalysisAndCompileImmediatelyCore during, since it causes a request to
                    // load a new target Dfir file or do a new transaction. If a new CompileSpecification is later added to the dictionary by this method, the above fix could cause us to lose a new CompileSpecification.
                    // Unfortunately, this also means there is no way to fix this without rearchitecting our invalidation and initialization. Making the outer loop go around again would cause the following dictionary enumerations
                    // to limit themselves to those CompileSpecificationsForEagerCompileWithDefault keys that they already got, since we iterate over the keys as part of invalidation, we would keep going around forever.
                    IEnumerable<Func<CompileSpecification, bool>> nonLoadInvalidationFilters = Enumerable.Empty<Func<CompileSpecification, bool>>();
                    
                    bool invalidateTargetCompile = false;
                    bool invalidateDfir = false;
                    bool invalidateCompileForNonUserEdit = false;

                    // For each specification, only the first matching filter set applies, in this
                    // order: InvalidateCompile, InvalidateDfir, DefinitionLoad,
                    // InvalidateCompileForNonUserEdit. A specification that matches both the
                    // compile and the Dfir filters gets only InvalidateCompile.
                    foreach (var kvp in CompileSpecificationsForEagerCompileWithDefault)
                    {
                        // If we ever decide to change the order of these invalidation mode filters, we need to invalidate both kinds of invalidation modes together.
                        // Currently this is done in updating the semantic analysis message status. This was another quirk we have to fix when we fix the underlying issue described above.
                        var mode = CompileInvalidationMode.None;
                        if (ShouldInvalidateCompileSpecification(kvp, filters.InvalidateCompileFilters))
                        {
                            mode = CompileInvalidationMode.InvalidateCompile;
                            // Each filter set is appended to nonLoadInvalidationFilters at most
                            // once, however many specifications match it. If three specifications
                            // match InvalidateCompileFilters, that set is still added a single
                            // time.
                            if (!invalidateTargetCompile)
                            {
                                invalidateTargetCompile = true;
                                nonLoadInvalidationFilters = nonLoadInvalidationFilters.Concat(filters.InvalidateCompileFilters);
                            }
                        }
                        else if (ShouldInvalidateCompileSpecification(kvp, filters.InvalidateDfirFilters))
                        {
                            mode = CompileInvalidationMode.InvalidateDfir;
                            if (!invalidateDfir)
                            {
                                invalidateDfir = true;
                                nonLoadInvalidationFilters = nonLoadInvalidationFilters.Concat(filters.InvalidateDfirFilters);
                            }
                        }
                        else if (ShouldInvalidateCompileSpecification(kvp, filters.InvalidateDefinitionLoadFilters))
                        {
                            // DefinitionLoad still triggers work below but adds no filters to
                            // nonLoadInvalidationFilters. A pass where only DefinitionLoad matched
                            // therefore never reaches OnSubModelDirtied.
                            mode = CompileInvalidationMode.DefinitionLoad;
                        }
                        else if (ShouldInvalidateCompileSpecification(kvp, filters.InvalidateCompileForNonUserEditFilters))
                        {
                            mode = CompileInvalidationMode.InvalidateCompileForNonUserEdit;
                            if (!invalidateCompileForNonUserEdit)
                            {
                                invalidateCompileForNonUserEdit = true;
                                nonLoadInvalidationFilters = nonLoadInvalidationFilters.Concat(filters.InvalidateCompileForNonUserEditFilters);
                            }
                        }

                        // Specifications that match no filter get no new tokens and no request.
                        // Their earlier results and in-flight work are left as they are.
                        if (mode != CompileInvalidationMode.None)
                        {
                            // Tokens are initialized before the core call, which reads
                            // info.CancelToken and info.ProgressToken from this same
                            // EagerCompileInfo.
                            kvp.Value.InitializeTokensForCompile();
                            // The front end always runs here (doFrontEndIfEnabled is true). The
                            // back end runs only when ShouldEagerCompile is set. Semantic analysis
                            // uses the higher of the envoy's worker priority and the caller's
                            // priority; the back-end compile uses the caller's priority unchanged.
                            TriggerSemanticAnalysisAndCompileImmediatelyCore(
                                                kvp.Key,
                                                kvp.Value,
                                                ShouldEagerCompile,
                                                true,
                                                AsyncTaskPriorityHelpers.MaxPriority(AssociatedEnvoy.AssociatedWorkerPriority, priority),
                                                priority);
                        }
                    }
                    
                    // Requests queued by RequestSemanticAnalysis while deferring are replayed here
                    // with canceled == false, but only once deferral has ended. Otherwise they
                    // stay queued for a later pass. Each delegate disposes its own locked source
                    // file.
                    if (!IsDeferring)
                    {
                        lock (_mocCompileRequestLock)
                        {
                            // The replay and Clear both run under _mocCompileRequestLock. A
                            // request added by another thread therefore cannot be cleared without
                            // first being run.
                            _mocCompileRequests?.ForEach(f => f(false));
                            _mocCompileRequests?.Clear();
                        }
                    }

                    _inTriggerSemanticAnalysisAndCompileImmediately = false;

                    // The handler which caused us to want to invalidate and trigger some semantic analysis and compiles wants us to 
                    // clear those artifacts which it invalidated. Defer to the updateSemanticAnalysisIsNotCompleteMessages flag which
                    // matches the one invoked in AtomicActionHandler.OnCompileDeferringOperationComplete and ProjectBatchOperationHandler.OnCompileDeferringOperationComplete.
                    // This interface to trigger is a little overrelaxed, since 'filters' is a general property of all these different message scenarios which causes a TCDTO.
                    // Ideally, it would be nice to explicitly be able to ask for updating semantic analysis messages (since that's most likely why we are here) or updating build messages,
                    // but also those are related through updating the OverloadGroup, so it makes sense to mark both as requiring updates.
                    if (nonLoadInvalidationFilters.Any())
                    {
                        // Messages are marked out of date only for specifications matched by the
                        // applied filters, plus DefaultCompileSpecification. Semantic-analysis
                        // "not complete" messages are refreshed only when a target-compile kind of
                        // invalidation happened; a Dfir-only invalidation does not refresh them.
                        OnSubModelDirtied(s => nonLoadInvalidationFilters.Any(f => f(s)) || s == DefaultCompileSpecification, updateSemanticAnalysisIsNotCompleteMessages: invalidateTargetCompile || invalidateCompileForNonUserEdit);
                    }
                }
            }
        }

        #endregion

        #region Requests - Semantic Analysis

        private void InvalidateLocalCachesAndLookupTables(CompileInvalidationMode invalidationMode, IEnumerable<CompileSpecification> revisionsToInvalidate)
        {
            // The target-compile phase is reset only for modes that invalidate target compile.
            // Semantic analysis is always marked incomplete.
            bool invalidateTargetCompile = Invalidator.IsInvalidatingTargetCompile(invalidationMode);
            foreach (var rev in revisionsToInvalidate)
            {
                MarkAllCompileErrorsOutOfDate(rev, invalidateTargetCompile);
                InvalidateDependenciesList(rev, invalidateTargetCompile);
                SetPhaseComplete(false, rev, CompilePhase.SemanticAnalysis);
                if (invalidateTargetCompile)
                {
                    SetPhaseComplete(false, rev, CompilePhase.TargetCompile);
                }
            }
        }

        /// <summary>
        /// Request that semantic analysis is performed on an Envoy. If it is not possible to perform semantic analysis
        /// immediately (the TopLevelDfir or one of its Moc dependencies are busy loading), the request will be deferred
        /// until the Envoy is ready to process the change.
        /// </summary>
        /// <param name="compileSpecification">defines compilation/semantic analysis we should work on</param>
        /// <param name="semanticAnalysisCustomizationTransforms">Optional semantic analysis transforms to run at specific points during semantic analysis.</param>
        /// <param name="compileCancellationToken">allows cancellation of actions that have not yet started</param>
        /// <param name="progressToken">provides a method for reporting progress on the activity</param>
        /// <param name="priority">priority to run analysis at</param>
        /// <param name="lockedSourceFile">Source file reference that needs to be kept alive</param>
        /// <param name="isRequestStillValid">Used to verify that the requested semantic analysis is still relevant
        /// and not superceded by a later request for semantic analysis and compilation.</param>
        /// <param name="onFailure">an action to take if semantic analysis ends up not proceeding. This might be
        /// because of an explicit failure, a cancellation, or because it was deferred and missed its window
        /// of opportunity (and thus needed to be requeued)</param>
        /// <param name="onCancel">an action to take if canceled</param>
        internal void RequestSemanticAnalysis(CompileSpecification compileSpecification,
                                              SemanticAnalysisCustomizationTransforms semanticAnalysisCustomizationTransforms,
                                              CompileCancellationToken compileCancellationToken,
                                              ProgressToken progressToken,
                                              AsyncTaskPriorityToken priority,
                                              ILockedSourceFile lockedSourceFile,
                                              Func<bool> isRequestStillValid,
                                              Action onFailure,
                                              Action onCancel)
        {
            // The runtime name of the owning component must be set. Specifications without it are
            // flagged through the assertion only; execution continues.
            Log.Assert(4294062234, compileSpecification.Name.OwningComponentRuntimeName != null, "ComponentName must be specified.");
            if (!IsCompilerServiceAndNameValid(compileSpecification, "RequestSemanticAnalysis"))
            {
                // onFailure runs before the lock is released. No request was queued, so the locked
                // file has no other owner that would dispose it.
                onFailure();
                lockedSourceFile?.Dispose();
                return;
            }
            // When deferral is active this delegate may run much later, during the replay in
            // TriggerSemanticAnalysisAndCompileImmediately. That is why it checks the service
            // state, cancellation and isRequestStillValid again before doing any work.
            Action<bool> requestDelegate = canceled =>
            {
                // The locked source file is disposed whichever branch runs. It is also disposed on
                // the early return above, so each path releases it exactly once.
                using (lockedSourceFile)
                {
                    if (!IsCompilerServiceAndNameValid(compileSpecification, "RequestSemanticAnalysis request delegate"))
                    {
                        onFailure();
                        return;
                    }
                    else if (canceled)
                    {
                        onFailure();
                        return;
                    }
                    else if (isRequestStillValid())
                    {
                        // The build spec source is resolved only when the request actually runs,
                        // not when it is queued.
                        RequestSemanticAnalysis(
                            compileSpecification,
                            ResolveBuildSpecSource(compileSpecification.BuildSpec),
                            semanticAnalysisCustomizationTransforms,
                            compileCancellationToken,
                            progressToken,
                            priority,
                            onFailure,
                            onCancel);
                    }
                    else
                    {
                        // Throw away locked file, it doesn't matter anymore
                        onFailure();
                    }
                }
            };
            // The deferral check and the enqueue happen under the same lock that the replay uses.
            // A request therefore either runs now or is seen by the next replay; it cannot fall
            // between the two.
            lock (_mocCompileRequestLock)
            {
                if (!IsDeferring)
                {
                    requestDelegate(false);
                }
                else
                {
                    // The list is created lazily, so it stays null until the first request is
                    // deferred.
                    _mocCompileRequests = _mocCompileRequests ?? new List<Action<bool>>();
                    _mocCompileRequests.Add(requestDelegate);
                }
            }
        }

        private bool IsCompilerServiceAndNameValid(CompileSpecification compileSpecification, string callerName)
        {
            if (!IsCompilerServiceInValidState)
            {
                return false;
            }

            if (!compileSpecification.EnvoyName.DoesEnvoyMatch(AssociatedEnvoy))
            {
                return false;
            }

            return true;
        }

        private static bool IsUndoOfSemanticAnalysisReflectionTransaction(TransactionEventArgs e)
        {
            if (!TransactionManager.IsSuccessfulReason(e.Reason))
            {
                return false;
            }
            // Only top-level transactions (scope None) count.
            if (e.Scope != TransactionScope.None)
            {
                return false;
            }
            // The transaction must carry the compiler reflection tag and be an Undo. A successful
            // Finish or Redo of such a transaction returns false.
            if (e.TransactionInfo.HasTag(typeof(CompilerReflectionTransactionTag)) &&
               e.Reason == TransactionChangeReason.Undo)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determines whether [is successful non semantic analysis reflection transaction], which is
        /// a transaction that we did not initiate and that is not a Compiler.Reflection transaction
        /// that was not triggered by semantic analysis.
        /// </summary>
        /// <param name="e">The TransactionEventArgs to consider.</param>
        protected bool IsSuccessfulNonSemanticAnalysisReflectionTransaction(TransactionEventArgs e)
        {
            // Only Finish, Undo and Redo qualify. Any other reason returns false before the
            // success check.
            if (!(e.Reason == TransactionChangeReason.Finish ||
                e.Reason == TransactionChangeReason.Undo ||
                e.Reason == TransactionChangeReason.Redo))
            {
                return false;
            }

            if (!TransactionManager.IsSuccessfulReason(e.Reason))
            {
                return false;
            }
            if (e.Scope != TransactionScope.None)
            {
                return false;
            }
            // Recursive transactions are excluded, so nested work does not count as a user edit.
            if (e.TransactionInfo.Purpose == TransactionPurpose.Recursive)
            {
                return false;
            }
            // Transactions tagged as compiler reflections come from the compiler itself, and
            // reacting to them would start analysis again in a loop.
            if (e.TransactionInfo.HasTag(typeof(CompilerReflectionTransactionTag)))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Requests - Compiling

        /// <summary>
        /// Request a synchronous MoC to OutputPackage compile.
        /// </summary>
        /// <param name="buildSpec"><see cref="BuildSpec"/> that defines how to compile</param>
        /// <param name="buildSpecSource">Owner of the BuildSpec</param>
        /// <param name="compileCancellationToken">allows cancellation of actions that have not yet started</param>
        /// <param name="progressToken">provides a method for reporting progress on the activity</param>
        [Obsolete("This method is obsolete.  Please use CompileAsync instead (9/28/17)")]
        public void SynchronousCompile(BuildSpec buildSpec, Envoy buildSpecSource, CompileCancellationToken compileCancellationToken, ProgressToken progressToken)
        {
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            var compileSpecification = new CompileSpecification(AssociatedEnvoy.GetCompilableEnvoyName(), buildSpec);
            
            AsyncHelpers.IgnoreAwait(
                CompileAsync(compileSpecification, buildSpecSource, compileCancellationToken, progressToken, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority.Priority),
                "SynchronousCompile");

            // On the UI thread, blocking on the task would stall the activities it depends on.
            // Instead this loop flushes scheduled activities until the progress token reports that
            // it is canceled or finished.
            if (Host.CheckAccess())
            {
                while (!progressToken.IsCanceledOrFinished)
                {
                    // The loop stops early while a transaction is open on the model, because
                    // flushing is refused then. In that case this method returns before the
                    // compile is done.
                    if (!AttemptFlushReflections())
                    {
                        return;
                    }
                }
            }
            else
            {
                // Off the UI thread, this blocks the calling thread until progress ends or the
                // compile is canceled.
                progressToken.WaitAsync(compileCancellationToken).Wait();
            }
        }

        /// <summary>
        /// Returns a task that will complete when either the semantic analysis has trusted lock with the current state
        /// or until it's canceled/superceded, whichever happens first.
        /// </summary>
        public Task WaitForSemanticAnalysisAsync() => WaitForSemanticAnalysisAsync(DefaultCompileSpecification);

        /// <summary>
        /// Returns a task that will complete when either the semantic analysis has trusted lock with the current state
        /// or until it's canceled/superceded, whichever happens first.
        /// </summary>
        /// <param name="compileSpecification">defines compilation/semantic analysis we should work on</param>
        public async Task WaitForSemanticAnalysisAsync(CompileSpecification compileSpecification)
        {
            if (!IsCompilerServiceInValidState)
            {
                return;
            }

            // This throws InvalidOperationException when no target compiler is bound. It is
            // checked only after the validity check, so an invalid service returns quietly
            // instead.
            ThrowIfNoTargetCompiler();

            try
            {
                await SemanticAnalysisScheduler.RequestAndWaitForTrustedAsync(compileSpecification, nameof(WaitForSemanticAnalysisAsync));
            }
            catch (OperationCanceledException)
            {
                // This is currently expected behavior, especially given that it's a userPriority api.
                return;
            }
        }

        private void ThrowIfNoTargetCompiler()
        {
            if (TargetCompiler == null)
            {
                throw new InvalidOperationException($"Attempted to wait for semantic analysis with no {nameof(TargetCompiler)} present.");
            }
        }

        /// <summary>
        /// Flushes the reflections with assumption that UI thread is waiting for it
        /// until the state becomes stable.
        /// This creates reflection transactions that are not user actions.
        /// </summary>
        /// <returns>The current transaction state</returns>
        [Obsolete("This method is obsolete.  Please wait specifically on the activity you wish to complete.")]
        public bool AttemptFlushReflections()
        {
            Log.Assert(2176693865, Host.CheckAccess(), "Must be called from UI thread");
            // Note: If the scheduler isn't secure and the activity was cancelled in this transaction, the semantic analysis reflections may never be processed.
            if (_compilableModel != null && _compilableModel.TransactionManager.IsTransactionStarted)
            {
                return false;
            }

            FlushReflections(ScheduledActivityManager);
            return true;
        }

        private static void FlushReflections(IScheduledActivityManager manager)
        {
            manager.FlushActivities();
            // Sleep(0) gives up the rest of the time slice so other ready threads can run between
            // flushes.
            Thread.Sleep(0);
        }

        #endregion

        #region Common Methods

        /// <summary>
        /// Removes all traces of a compileSpecification from the CompilerService and its dependent services. This happens
        /// when the specification is no longer relevant.
        /// </summary>
        /// <param name="compileSpecification">specifies the compileSpecification to remove</param>
        public void RemoveAllTracesOfCompileSpecification(CompileSpecification compileSpecification)
        {
            using (AssociatedEnvoy.AcquireModelReadLock())
            {
                // Only messages for this exact specification are cleared. The model read lock is
                // held while the message set is changed.
                MessageScope.AllMessages.ClearBy(message => message is IFrontOrBackEndCompilerMessage m && m.CompileSpecification == compileSpecification);
            }

            // The cache is cleared before the build spec is removed from the target compiler.
            AnyMocCompiler.InvalidateCacheOnModDateChange(AssociatedEnvoy.GetCompilableEnvoyName(), s => s == compileSpecification);

            _targetCompiler.ScorchBuildSpec(compileSpecification);
        }

        #endregion

        #region Debugging

        /// <summary>
        /// Performs a compile and returns an awaitable task for when the compile finishes using default priority.
        /// For tasks triggered by explicit user action, use <see cref="CompileAsync(CompileCancellationToken, ProgressToken, AsyncTaskPriorityToken)"/> instead.
        /// </summary>
        /// <param name="compileCancellationToken">Token used to cancel the compilation.</param>
        public Task CompileAsync(CompileCancellationToken compileCancellationToken)
        {
            var progressToken = new ProgressToken(nameof(CompileAsync));
            return CompileAsync(compileCancellationToken, progressToken);
        }

        /// <summary>
        /// Performs a compile and returns an awaitable task for when the compile finishes using default priority.
        /// For tasks triggered by explicit user action, use <see cref="CompileAsync(CompileCancellationToken, ProgressToken, AsyncTaskPriorityToken)"/> instead.
        /// </summary>
        /// <param name="compileCancellationToken">Token used to cancel the compilation.</param>
        /// <param name="progressToken">ProgressToken to track progress changes.</param>
        public Task CompileAsync(CompileCancellationToken compileCancellationToken, ProgressToken progressToken)
        {
            return CompileAsync(null, null, compileCancellationToken, progressToken);
        }

        /// <summary>
        /// Performs a compile and returns an awaitable task for when the compile finishes.
        /// </summary>
        /// <param name="buildSpec">Specification for how the compile should be performed.</param>
        /// <param name="buildSpecSource">Owner of the BuildSpec</param>
        /// <param name="compileCancellationToken">Token used to cancel the compilation.</param>
        /// <param name="progressToken">ProgressToken to track progress changes.</param>
        public Task CompileAsync(BuildSpec buildSpec, Envoy buildSpecSource, CompileCancellationToken compileCancellationToken, ProgressToken progressToken)
        {
            // A null build spec falls back to DefaultBuildSpec before the target is checked.
            buildSpec = buildSpec ?? DefaultBuildSpec;
            return CompileAsync(buildSpec, buildSpecSource, compileCancellationToken, progressToken, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);
        }

        /// <summary>
        /// Performs a compile and returns an awaitable task for when the compile finishes.
        /// </summary>
        /// <param name="buildSpec">Specification for how the compile should be performed.</param>
        /// <param name="buildSpecSource">Owner of the BuildSpec</param>
        /// <param name="compileCancellationToken">Token used to cancel the compilation.</param>
        /// <param name="progressToken">ProgressToken to track progress changes.</param>
        /// <param name="priority">Priority that should be used for this compile.</param>
        public Task CompileAsync(
            BuildSpec buildSpec,
            Envoy buildSpecSource,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken,
            AsyncTaskPriorityToken priority)
        {
            // The build spec must not be null and must target the compiler this service is bound
            // to. Otherwise an argument exception is thrown.
            Verifier.Verify(
                buildSpec,
                buildSpec.TargetName == TargetCompiler.TargetName,
                ExceptionGenerator.ArgumentMessage,
                nameof(buildSpec),
                "CompilerService cannot handle compile requests for a backend compiler it is not bound to.");

            var compileSpecification = new CompileSpecification(AssociatedEnvoy.GetCompilableEnvoyName(), buildSpec);
            return CompileAsync(
                compileSpecification,
                buildSpecSource,
                compileCancellationToken,
                progressToken,
                priority);
        }

        #endregion

        #region Local Private Methods

        #region Compiling
        private void TriggerSemanticAnalysisAndCompileImmediatelyCore(
            CompileSpecification compileSpecification,
            EagerCompileInfo info,
            bool doBackEndIfEnabled,
            bool doFrontEndIfEnabled,
            AsyncTaskPriorityToken frontEndPriority,
            AsyncTaskPriorityToken backEndPriority)
        {
            if (info.DoSemanticAnalysis && doFrontEndIfEnabled)
            {
                RequestSemanticAnalysis(
                    compileSpecification,
                    info.BuildSpecSource,
                    default(SemanticAnalysisCustomizationTransforms),
                    info.CancelToken,
                    info.ProgressToken,
                    frontEndPriority,
                    () => { },
                    () => { });
            }

            if (info.DoBackEndCompile && doBackEndIfEnabled)
            {
                AsyncHelpers.IgnoreAwait(CompileAsync(
                    compileSpecification, info.BuildSpecSource, info.CancelToken, info.ProgressToken, backEndPriority),
                    "TriggerSemanticAnalysisAndCompileImmediatelyCore");
            }
        }

        /// <summary>
        /// Request that semantic analysis is performed on an Envoy. If it is not possible to perform semantic analysis
        /// immediately (the TopLevelDfir or one of its Moc dependencies are busy loading), the request will be deferred
        /// until the Envoy is ready to process the change.
        /// </summary>
        /// <param name="compileSpecification">defines compilation/semantic analysis we should work on</param>
        /// <param name="buildSpecSource">the model that owns the BuildSpec used in the compile portion of this phase, if it is requested during this phase.</param>
        /// <param name="semanticAnalysisCustomizationTransforms">Optional semantic analysis transforms to run at specific points during semantic analysis.</param>
        /// <param name="compileCancellationToken">allows cancellation of actions that have not yet started</param>
        /// <param name="progressToken">provides a method for reporting progress on the activity</param>
        /// <param name="priority">priority to run analysis at</param>
        /// <param name="onFailure">an action to take if semantic analysis ends up not proceeding. This might be
        /// because of an explicit failure, a cancellation, or because it was deferred and missed its window
        /// of opportunity (and thus needed to be requeued)</param>
        /// <param name="onCancel">an action to take if a cancel was explicitly requested.</param>
        private void RequestSemanticAnalysis(CompileSpecification compileSpecification,
                                             Envoy buildSpecSource,
                                             SemanticAnalysisCustomizationTransforms semanticAnalysisCustomizationTransforms,
                                             CompileCancellationToken compileCancellationToken,
                                             ProgressToken progressToken,
                                             AsyncTaskPriorityToken priority,
                                             Action onFailure,
                                             Action onCancel)
        {
            if (!IsCompilerServiceInValidState)
            {
                onFailure();
                return;
            }
            // A cancellation requested before any work starts calls onCancel, not onFailure.
            if (compileCancellationToken.IsCancellationRequested)
            {
                onCancel();
                return;
            }

            // We get a little frisky here. Since we're not going to do trusted analysis if the Sm is dirty,
            // we don't need to kick off semantic analysis. It's already in flight.
            // However, if the Sm isn't here or it needs loading, we definitely want to kick start a semantic analysis task.
            bool doAnyMocCompile = false;
            // The reflection cancellation token is fetched or created before the lock is taken.
            // The transform manager built below uses it as the identity of the request.
            var requestIdentity = _invalidator.GetOrCreateReflectionCancellationToken(compileSpecification);
            lock (_compilePropertiesLock)
            {
                // A model that is missing or still needs loading cannot be analyzed directly. In
                // that case the any-MoC compiler is asked to load it and analyze it if needed.
                if (_compilableModel is null || _compilableModel.NeedsLoading)
                {
                    doAnyMocCompile = true;
                    // Custom transforms cannot be passed on the load path, so only default
                    // transforms are expected here.
                    Log.Assert(645872500, semanticAnalysisCustomizationTransforms.IsDefault, "need async load with custom transforms");
                }
            }

            if (doAnyMocCompile)
            {
                // Take advantage of section ensuring that main Sm is loaded, and not dirty. Thus we don't request lock
                // file again while doing MoC Semantic Analysis
                AnyMocCompiler.RequestSemanticAnalysisIfNeeded(compileSpecification, compileCancellationToken, progressToken, nameof(RequestSemanticAnalysis));
            }
            else
            {
                // This lock is handed to AnyMocCompiler.RequestSemanticAnalysis together with the
                // transform manager. It may be null if the model became unloaded or the service
                // became invalid after the check above.
                var lockedFile = AcquireLockedSourceFile();
                var transformManager = new StarterMocTransformManager(compileSpecification, _compilableModel, buildSpecSource, MocPlugin, semanticAnalysisCustomizationTransforms, requestIdentity, ScheduledActivityManager);
                AnyMocCompiler.RequestSemanticAnalysis(transformManager, compileCancellationToken, progressToken, priority, lockedFile);
            }
        }

        /// <summary>
        /// Performs a compile and returns an awaitable task for when the compile finishes.
        /// <param name="compileSpecification">specifies the compile which is being requested</param>
        /// <param name="buildSpecSource">the owner of the compileSpecification if its BuildSpec requires specifying one</param>
        /// <param name="compileCancellationToken">Token used to cancel the compilation.</param>
        /// <param name="progressToken">ProgressToken to track progress changes.</param>
        /// <param name="priority">Priority that should be used for this compile.</param>
        /// </summary>
        private Task CompileAsync(
            CompileSpecification compileSpecification,
            Envoy buildSpecSource,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken,
            AsyncTaskPriorityToken priority)
        {
            if (!IsCompilerServiceInValidState)
            {
                // When the service is invalid or the compile is already canceled, an
                // already-completed task is returned, so callers can await the result without
                // checking for an error.
                return Task.CompletedTask;
            }
            if (compileCancellationToken.IsCancellationRequested)
            {
                return Task.CompletedTask;
            }

            // The lock is held until the progress token reports that it is canceled or finished.
            // This keeps the source file loaded for the duration of the asynchronous compile.
            var fileLock = AcquireLockedSourceFile();
            if (fileLock != null)
            {
                progressToken.Progressed += (object o, ProgressTokenEventArgs a) =>
                {
                    // The lock is not released during shutdown of the scheduled activity manager.
                    // If progress never reports that it is canceled or finished, the lock is never
                    // disposed by this handler.
                    if (progressToken.IsCanceledOrFinished && !ScheduledActivityManager.IsShuttingDown)
                    {
                        fileLock.Dispose();
                    }
                };
            }

            Log.Assert(
                2390801913,
                compileSpecification.BuildSpec.TargetName == TargetCompiler.TargetName,
                "CompilerService cannot handle compile requests for a backend compiler it is not bound to.");
            return TargetCompiler.CompileAsync(compileSpecification, priority, compileCancellationToken, progressToken);
        }
        #endregion Compiling

        #region File & Transaction Locking

        private ILockedSourceFile AcquireLockedSourceFile()
        {
            var isValid = false;
            var envoy = AssociatedEnvoy;
            // Only the validity check runs under _compilePropertiesLock. The referenced-file call
            // below runs outside it.
            lock (_compilePropertiesLock)
            {
                if (_compilableModel != null &&
                    !_compilableModel.NeedsLoading &&
                    IsCompilerServiceInValidState)
                {
                    isValid = true;
                }
            }

            if (isValid)
            {
                var refService = ReferencedFileServiceHelpers.GetReferencedFileService(envoy);
                if (refService != null)
                {
                    return refService.KeepReferencedFileInMemory();
                }
            }

            // Null means the model is missing, still needs loading, the service is invalid, or no
            // referenced-file service exists. Callers must handle a null lock.
            return null;
        }

        #endregion File & Transaction Locking

        /// <summary>
        /// The <see cref="SourceFile"/> being tracked by this compile service during reflections.
        /// </summary>
        protected virtual SourceFile SourceFile
        {
            get
            {
                var sourceFileReference = this.AssociatedEnvoy.GetSourceFileReferenceService();
                Verifier.VerifyValueIsNotNull(sourceFileReference, nameof(sourceFileReference));
                // Returns null when the referenced file is not loaded. The reference service
                // itself must exist, or the verification above throws.
                if (!sourceFileReference.ReferencedFileLoaded)
                {
                    return null;
                }

                return (SourceFile)sourceFileReference.ReferencedFile;
            }
        }

        /// <summary>
        /// Gets the target compiler for this compile service. This method is virtual to support delegating
        /// instances to the <see cref="ITargetCompilerServices.Compiler" />
        /// from an imported service.
        /// </summary>
        /// <returns>
        /// Returns the <see cref="TargetCompiler" /> instance from the associated <see cref="Envoy" />.
        /// </returns>
        protected virtual TargetCompiler GetOrCreateTargetCompiler()
        {
            // Only the first inherited target compiler service is used. Returns null if there is
            // none.
            return AssociatedEnvoy.QueryInheritedService<ITargetCompilerServices>().FirstOrDefault()?.Compiler;
        }

        #region Triggering Semantic Analysis and Compile Immediately

        /// <summary>
        /// Invalidates and trigers a semantic analysis and back-end compile.
        /// Takes deferral into consideration.
        /// </summary>
        private void TriggerCompileRespectingDeferral(
            CompileInvalidationMode invalidationMode,
            [CallerMemberName] string callerName = null)
        {
            CompilerEventSource.Log.SemanticAnalysisInvalidated(DefaultCompileSpecification, callerName);
            // The filter accepts every specification.
            TriggerCompileRespectingDeferralCore(s => true, invalidationMode, callerName);
        }

        private void TriggerCompileRespectingDeferralCore(
            Func<CompileSpecification, bool> compileFilter,
            CompileInvalidationMode invalidationMode,
            [CallerMemberName] string callerName = null)
        {
            if (!IsCompilerServiceInValidState)
            {
                return;
            }
            CompilerEventSource.Log.EventWithLinks(DefaultCompileSpecification, LinkedEvent.TriggerCompileRespectingDeferral, LinkedEventMode.OneOfMany, LinkedEvent.InvalidateAndAddPendingCompile, LinkedEvent.TriggerFrontEndBackEndCompileImmediatelyWithFilter);
            if (IsDeferring)
            {
                // While deferring, the work is only recorded as a pending filter. Otherwise it
                // runs at once at normal or inherited worker priority.
                InvalidateAndAddPendingCompile(compileFilter, invalidationMode);
            }
            else
            {
                InvalidateAndTriggerSemanticAnalysisAndCompileImmediately(new CompileFilters(compileFilter.ToEnumerable(), invalidationMode), AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);
            }
        }

        /// <summary>
        /// Invalidates and trigers a semantic analysis and back-end compile for a specific <see cref="CompileSpecification"/>.
        /// Takes deferral into consideration.
        /// </summary>
        internal void TriggerCompileRespectingDeferral(CompileSpecification compileSpecification, CompileInvalidationMode invalidationMode, [CallerMemberName] string callerName = null)
        {
            CompilerEventSource.Log.SemanticAnalysisInvalidated(compileSpecification, callerName);
            // The caller name passed on is this method's own name, not callerName. callerName is
            // used only for the event log above.
            TriggerCompileRespectingDeferralCore(s => s == compileSpecification, invalidationMode, nameof(TriggerCompileRespectingDeferral));
        }

        #region Compile Deferring/Batching

        private void InvalidateAndAddPendingCompile(Func<CompileSpecification, bool> compileFilter, CompileInvalidationMode invalidationMode)
        {
            CompilerEventSource.Log.EventWithLinks(DefaultCompileSpecification, LinkedEvent.InvalidateAndAddPendingCompile, LinkedEvent.OnCompileDeferringOperationComplete);
            // The source file is locked here so the model stays loaded until the deferred work
            // runs.
            AcquireLockedSourceFileForSemanticAnalysis();
            CancelAndInvalidateCompile(compileFilter, invalidationMode);
            // When work is deferred, the cancel and invalidate happens now. The pending entry is
            // downgraded to InvalidateCompileForNonUserEdit, so the later replay does not cancel
            // and invalidate a second time.
            if (invalidationMode == CompileInvalidationMode.InvalidateCompile)
            {
                // Don't CancelAndInvalidate when we batch up this request for later operation.
                invalidationMode = CompileInvalidationMode.InvalidateCompileForNonUserEdit;
            }
            AddPendingCompile(compileFilter, invalidationMode);
        }

        private void AddPendingCompile(Func<CompileSpecification, bool> compileFilter, CompileInvalidationMode invalidationMode)
        {
            _pendingCompileFilters.AddFilter(compileFilter, invalidationMode);
        }
        #endregion Compile Deferring/Batching

        internal void CancelAndInvalidateCompile(Func<CompileSpecification, bool> compileFilter, CompileInvalidationMode invalidationMode)
        {
            _invalidator.CancelAndInvalidateCompile(compileFilter, invalidationMode);
        }

        #endregion Triggering Semantic Analysis and Compile Immediately

        #region ExecutableChanged Handling
        private void RegisterExecutableStateChangedHandler()
        {
            // The handler is registered only once initialization has completed. The service is
            // stored so the same instance can be unregistered later.
            if (IsCompilerServiceInValidState && HasCompletedInitialization)
            {
                _executionService = AssociatedEnvoy.GetExecutionService();
                if (_executionService != null)
                {
                    _executionService.ExecutableCurrentSimpleExecutionStateChanged += HandleExecutableStateChanged;
                }
            }
        }

        private void UnregisterExecutableStateChangedHandler()
        {
            // If registration was skipped, _executionService is null and this does nothing.
            if (_executionService != null)
            {
                _executionService.ExecutableCurrentSimpleExecutionStateChanged -= HandleExecutableStateChanged;
            }
        }
        #endregion

        #region ModelHandlers

        /// <summary>
        /// Called when the backend compiler connects to this change.
        /// </summary>
        /// <param name="compilableModel">The compilable model</param>
        protected virtual void OnConnectToCompilableModel(ICompilableModel compilableModel)
        {
        }

        /// <summary>
        /// Register for source model changes
        /// </summary>
        protected virtual void RegisterForSourceModelChanges()
        {
            RegisterForTransactionStateChanged();
        }

        /// <summary>
        /// Unregister for source model changes
        /// </summary>
        protected virtual void UnregisterForSourceModelChanges()
        {
            UnregisterForTransactionStateChanged();
        }

        /// <summary>
        /// Register for transaction state changes
        /// </summary>
        protected virtual void RegisterForTransactionStateChanged()
        {
            // This requires a compilable model to be present; a null model throws.
            _compilableModel.TransactionManager.TransactionStateChanged += SourceFileTransactionOccurred;
        }

        /// <summary>
        /// Unregister for transaction state changes
        /// </summary>
        protected virtual void UnregisterForTransactionStateChanged()
        {
            _compilableModel.TransactionManager.TransactionStateChanged -= SourceFileTransactionOccurred;
        }

        /// <summary>
        /// Adds the default set of <see cref="CompileDeferringOperationHandler"/>s.
        /// </summary>
        private void RegisterDefaultCompileDeferringOperationHandlers()
        {
            foreach (var handler in CreateDefaultCompileDeferringOperationHandlers())
            {
                _compileDeferringOperationHandlers.Add(handler);
            }
        }

        /// <summary>
        /// Creates the default set of <see cref="CompileDeferringOperationHandler"/>s.
        /// </summary>
        private IEnumerable<CompileDeferringOperationHandler> CreateDefaultCompileDeferringOperationHandlers()
        {
            var set = new List<CompileDeferringOperationHandler> 
            {
                new ProjectBatchOperationHandler(this),
                new AtomicActionHandler(this),
                new BatchedExportsChangedHandler(this),
            };
            // The dependency manager's handler is added only when deferral of dependency
            // initialization is enabled.
            if (IsDependencyInitializationDeferralEnabled)
            {
                set.Add(_dependencyManager.CompileDeferringOperationHandler);
            }
            return set;
        }

        private void RegisterAllSourceModelNotificationHandlers()
        {
            RegisterForSourceModelChanges();
            RegisterDefaultCompileDeferringOperationHandlers();
            // If the envoy has no referenced-file service of its own, the referencing envoy's
            // service is used. Unregistration uses the same lookup so that the same observer is
            // removed.
            var refService = ReferencedFileServiceHelpers.GetReferencedFileService(AssociatedEnvoy) ?? AssociatedEnvoy.EnvoyManager.ReferencingEnvoy?.GetReferencedFileService();
            refService?.AddRefreshObserver(this);
        }

        internal bool WaitForOverloadGroupsToLoad(CompileSpecification compileSpecification, PendingOverloadGroupLoad pendingGroupLoadInformation)
        {
            var firstLoad = _overloadGroupsAreLoadingCompileDeferringOperationHandler.WaitForOverloadGroupsToLoad(pendingGroupLoadInformation);
            // Only the first wait for a load triggers the message update and the Dfir
            // invalidation, so a group that is already loading is not invalidated repeatedly.
            if (firstLoad)
            {
                // Because we intentionally don't update message status after ongoing semantic analysis finished, we need to eventually
                // update message status after the overload groups finish loading in case the semantic analysis had a non-cancelled/anything other than successful result.
                UpdateSemanticAnalysisIsNotCompleteMessagesAfterUntrustedSemanticAnalysis(compileSpecification);
                TriggerCompileRespectingDeferral(compileSpecification, CompileInvalidationMode.InvalidateDfir);
            }

            return firstLoad;
        }

        private void UnregisterAllSourceModelNotificationHandlers()
        {
            UnregisterForSourceModelChanges();
            UnregisterCompileDeferringOperationHandlers();
            var refService = ReferencedFileServiceHelpers.GetReferencedFileService(AssociatedEnvoy) ?? AssociatedEnvoy.EnvoyManager.ReferencingEnvoy?.GetReferencedFileService();
            refService?.RemoveRefreshObserver(this);
        }

        private void UnregisterCompileDeferringOperationHandlers()
        {
            foreach (var handler in _compileDeferringOperationHandlers)
            {
                // The handlers are disposed before the list is cleared, so none stays subscribed
                // after unregistration.
                handler.Dispose();
            }
            _compileDeferringOperationHandlers.Clear();
        }

        #endregion ModelHandlers
        #endregion
    }
}
