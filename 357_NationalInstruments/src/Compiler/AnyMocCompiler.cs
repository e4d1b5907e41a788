using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Diagnostics;
using System.Threading;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Compiler;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extendable structure for any target mod.
    /// </summary>
    [Export(typeof(AnyMocCompiler))]
    [Export(typeof(IAnyMocCompiler))]
    [Export(typeof(IActiveProjectListener))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class AnyMocCompiler : IAnyMocCompiler, IActiveProjectListener
    {
        #region Fields

        /// <summary>
        /// Keyed by compile specification. An entry exists only while a load-and-request activity
        /// for that specification is pending; its onSet callback removes it on the first Set.
        /// </summary>
        readonly CompileSpecificationKeyedLookupTable<LoadWaitHandle> _loadWaitHandles = new CompileSpecificationKeyedLookupTable<LoadWaitHandle>();

        /// <summary>
        /// Holds the current transform manager per compile specification. Readers compare
        /// references against this table to detect that a manager was replaced while they awaited.
        /// Lock order wherever both are taken: _loadWaitHandles, then _cache, then
        /// _closedGenericSignatureInfos or _semanticAnalysisDictionary.
        /// </summary>
        readonly CompileSpecificationKeyedLookupTable<BaseMocTransformManager> _cache = new CompileSpecificationKeyedLookupTable<BaseMocTransformManager>();

        readonly CompileThreadStateManager _compileThreadStateManager = new CompileThreadStateManager();

        readonly MultiTargetCancellationManager _cancellationManager = new MultiTargetCancellationManager();

        /// <summary>
        /// Filled by GetClosedGenericSignatureTransform during semantic analysis and read after it
        /// completes. Always accessed under its own lock.
        /// </summary>
        readonly Dictionary<CompileSpecification, GenericSignatureInformation> _closedGenericSignatureInfos = new Dictionary<CompileSpecification, GenericSignatureInformation>();
       
        /// <summary>
        /// The dispatchers that handle semantic analysis requests. An AnyMocCompiler should have one dispatcher per target,
        /// and it should be shut down when the target is detached.
        /// </summary>
        readonly SemanticAnalysisDictionary _semanticAnalysisDictionary = new SemanticAnalysisDictionary();

        /// <summary>
        /// The local instance of the semantic analysis scheduler.
        /// It is created on this::OnActiveProjectChanged.
        /// </summary> 
        ISemanticAnalysisScheduler _semanticAnalysisScheduler;

        #endregion

        #region Properties

        #region Private Properties

        [Import]
        internal ICompositionHost Host { get; set; }

        [Import]
        internal ISourceModelLoader Loader { get; set; }

        /// <summary>
        /// The scheduler for activities.
        /// </summary>
        [Import]
        internal ScheduledActivityManager ScheduledActivityManager { get; set; }

        #endregion

        #endregion

        #region Nested Types

        sealed class SemanticAnalysisDictionary : CompileSpecificationKeyedLookupTable<SemanticAnalysisItem>
        {

        }

        /// <summary>
        /// One pending semantic analysis request. At most one exists per compile specification, and
        /// a newer request replaces it. Whoever removes an item from the table must call
        /// FinalAction exactly once, because it releases the token registration and the locked
        /// source file.
        /// </summary>
        struct SemanticAnalysisItem : IEquatable<SemanticAnalysisItem>
        {
            public SemanticAnalysisItem(
                BaseMocTransformManager transformManager,
                CompileCancellationToken cancellationToken,
                ProgressToken progressToken,
                Action finalAction)
            {
                this.TransformManager = transformManager;
                this.CancellationToken = cancellationToken;
                this.ProgressToken = progressToken;
                this.FinalAction = finalAction;
            }

            public BaseMocTransformManager TransformManager { get; }

            public CompileCancellationToken CancellationToken { get; }

            public ProgressToken ProgressToken { get; }

            /// <summary>
            /// This action is invoked after we are done requesting SA on a manager.
            /// </summary>
            public Action FinalAction { get; }

            public bool Equals(SemanticAnalysisItem other)
            {
                return TransformManager.Equals(other.TransformManager) && CancellationToken.Equals(other.CancellationToken) && ProgressToken.Equals(other.ProgressToken) && FinalAction.Equals(other.FinalAction);
            }

            public override bool Equals(object obj)
            {
                if (obj is null)
                {
                    return false;
                }

                return obj is SemanticAnalysisItem && Equals((SemanticAnalysisItem) obj);
            }

            public override int GetHashCode()
            {
                return HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(
                            TransformManager.GetHashCode(),
                            CancellationToken.GetHashCode()),
                                ProgressToken.GetHashCode()),
                                    FinalAction.GetHashCode());
            }

            public static bool operator ==(SemanticAnalysisItem left, SemanticAnalysisItem right)
            {
                return left.Equals(right);
            }

            public static bool operator !=(SemanticAnalysisItem left, SemanticAnalysisItem right)
            {
                return !left.Equals(right);
            }
        }

        /// <summary>
        /// Encapsulates state for a load 
        /// </summary>
        sealed class LoadWaitHandle
        {
            /// <summary>
            /// Runs at most once, after the first Set, and outside the lock. It takes the
            /// _loadWaitHandles lock, so running it inside _completeOnSet's lock could invert the
            /// lock order against callers that hold _loadWaitHandles while calling Set.
            /// </summary>
            readonly Action _onSet;
            bool _set;
            LoadResult _result;

            readonly HashSet<TaskCompletionSource<LoadResult>> _completeOnSet = new HashSet<TaskCompletionSource<LoadResult>>();

            public LoadWaitHandle(
                CompileSpecification compileSpecification,
                Action onSet)
            {
                CompileSpecification = compileSpecification;
                _onSet = onSet;
            }

            public CompileSpecification CompileSpecification { get; }

            public ScheduledActivity LoadAndRequestActivity { get; set; }

            /// <summary>
            /// Returns a task per caller so each caller can be canceled independently without
            /// affecting the shared load. If the handle is already set, the task completes
            /// immediately with the stored result.
            /// </summary>
            public Task<LoadResult> TaskWithCancellation(CancellationTokenBase token)
            {
                lock (_completeOnSet)
                {
                    var taskCompletionSource = new TaskCompletionSource<LoadResult>();

                    // TrySet is used because cancellation and Set can both reach the same source.
                    // Whichever comes first wins, and the other is ignored.
                    token.Canceled += (sender, args) => taskCompletionSource.TrySetCanceled();

                    // Checking _set under the same lock as Set prevents a waiter from being added
                    // after the waiters were completed, which would leave it pending forever.
                    if (_set)
                    {
                        taskCompletionSource.TrySetResult(_result);
                    }
                    else
                    {
                        _completeOnSet.Add(taskCompletionSource);
                    }

                    return taskCompletionSource.Task;
                }
            }

            /// <summary>
            /// Only the first call takes effect. Later calls with a different result, such as
            /// Invalidated after Failed, are ignored and do not rerun _onSet.
            /// </summary>
            public void Set(LoadResult result)
            {
                var hasSet = false;

                lock (_completeOnSet)
                {
                    if (!_set)
                    {
                        hasSet = true;
                        _result = result;
                        _set = true;
                        _completeOnSet.ForEach(e => e.TrySetResult(result));
                    }
                }

                if (hasSet)
                {
                    _onSet?.Invoke();
                }
            }
        }

        /// <summary>
        /// A lightweight scheduled Activity that dequeues a work item and performs semantic analysis on it.
        /// </summary>
        sealed class SemanticAnalysisActivity : ScheduledActivity
        {
            readonly CancellationTokenSource<CompileCancellationToken> _asyncTaskCancellationSource;
            readonly SemanticAnalysisDictionary _semanticAnalysisDictionary;
            readonly CompileSpecification _compileSpecification;
            readonly IScheduledActivityManager _scheduledActivityManager;
            private ProgressToken _currentTaskProgress;
            private readonly ISemanticAnalysisScheduler _semanticAnalysisScheduler;

            public SemanticAnalysisActivity(SemanticAnalysisDictionary semanticAnalysisDictionary, CompileSpecification compileSpecification, IScheduledActivityManager scheduledActivityManager, AsyncTaskPriorityToken priority, ISemanticAnalysisScheduler semanticAnalysisScheduler)
                : base(ActivityResourceAffinities.None, priority, "Semantic analysis of " + compileSpecification)
            {
                _asyncTaskCancellationSource = new CancellationTokenSource<CompileCancellationToken>(scheduledActivityManager);
                _semanticAnalysisDictionary = semanticAnalysisDictionary;
                _compileSpecification = compileSpecification;
                _scheduledActivityManager = scheduledActivityManager;
                _semanticAnalysisScheduler = semanticAnalysisScheduler;
            }

            protected override async Task<bool> OnDoWorkAsync()
            {
                try
                {
                    try
                    {
                        // Holding the scheduler turn for the whole body serializes semantic
                        // analysis per specification with GetTargetDfirCoreAsync and the closed
                        // generic path, which take the same turn.
                        using (await _semanticAnalysisScheduler.WaitForTurnToDoSemanticAnalysisAsync(_compileSpecification))
                        {
                            await CompilerAsyncHelpers.StarveWhileActiveHighPriorityAsync(_asyncTaskCancellationSource.Token, _compileSpecification, nameof(OnDoWorkAsync));

                            // Cancellation is checked again under the table lock. OnCanceling
                            // clears the table under that lock, so an item read here cannot have
                            // been handed to ShutDownQueue as well.
                            if (_asyncTaskCancellationSource.IsCancellationRequested)
                            {
                                return true;
                            }

                            SemanticAnalysisItem item;
                            lock (_semanticAnalysisDictionary)
                            {
                                if (_asyncTaskCancellationSource.IsCancellationRequested)
                                {
                                    return true;
                                }

                                if (!_semanticAnalysisDictionary.TryGetValue(_compileSpecification, out item))
                                {
                                    return true;
                                }

                                // The item is removed before analysis runs, so a request arriving
                                // during analysis enqueues a fresh item and activity instead of
                                // being lost. From here on, this activity owns FinalAction.
                                _semanticAnalysisDictionary.Remove(_compileSpecification);
                                _currentTaskProgress = item.ProgressToken;
                            }

                            // Linked source: analysis stops on either the requester's token or
                            // this activity's own cancellation.
                            var overallCts = CompileCancellationToken.CreateNewSource(item.CancellationToken, _asyncTaskCancellationSource.Token);
                            var progressTask = new ProgressTaskId(CompilerServiceHelper.SemanticAnalysisActivityName, _compileSpecification.Name);

                            try
                            {
                                try
                                {
                                    _currentTaskProgress.StartTask(progressTask);
                                    item.CancellationToken.ThrowIfCanceled();
                                    await item.TransformManager.DoSemanticAnalysisAsync(overallCts.Token, _currentTaskProgress);
                                    // Rechecked after the await so that a request canceled
                                    // mid-analysis is reported as canceled and not as finished.
                                    item.CancellationToken.ThrowIfCanceled();
                                }
                                catch (OperationCanceledException)
                                {
                                    _currentTaskProgress?.MarkCanceled();
                                }
                                catch (Exception e)
                                {
                                    CompileHelper.LogException(e, "Unhandled exception found while attempting to do semantic analysis on buildspec " + _compileSpecification.Name.ToString() + " for target " + _compileSpecification.BuildSpec?.TargetName.ToString());

                                    if (item.TransformManager != null)
                                    {
                                        await item.TransformManager.ReportGeneralSemanticAnalysisExceptionAsync(e);
                                    }

                                    await _semanticAnalysisScheduler.OnSemanticAnalysisFailedAsync(_compileSpecification, item.CancellationToken);

                                    // The failure is logged and reported before rethrowing, so the
                                    // manager and scheduler learn of it even when policy forbids
                                    // swallowing the exception.
                                    if (!CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
                                    {
                                        throw;
                                    }
                                }
                            }
                            finally
                            {
                                _currentTaskProgress?.MarkTaskFinished(progressTask);
                                // Runs whether analysis succeeded, was canceled or threw. This
                                // releases the registration and the locked source file taken by
                                // RequestSemanticAnalysis.
                                item.FinalAction();
                            }
                        }
                    }
                    catch (OperationCanceledException)
                    {
                    }
                    catch (Exception e)
                    {
                        Log.ReportError(1575591842u, e, "Unhandled exception found in background semantic analysis loop thread.");

                        if (!CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
                        {
                            throw;
                        }
                    }
                }
                finally
                {
                    // On shutdown, no further activity will drain the queue, so the remaining
                    // items are canceled and their FinalActions run here. The scheduler is told of
                    // failure with a token that cannot be canceled, so that call is not cut short.
                    if (_scheduledActivityManager.IsShuttingDown)
                    {
                        await _semanticAnalysisScheduler.OnSemanticAnalysisFailedAsync(_compileSpecification, CompileCancellationToken.NonCancellableToken);
                        ShutDownQueue(_semanticAnalysisDictionary);

                        if (_currentTaskProgress != null)
                        {
                            _currentTaskProgress.MarkCanceled();
                        }
                    }
                }

                return true;
            }

            /// <summary>
            /// Cancelling drains the whole shared queue, not only this activity's specification.
            /// Every pending item gets its progress marked canceled and its FinalAction run.
            /// </summary>
            protected override void OnCancelling()
            {
                base.OnCancelling();
                _asyncTaskCancellationSource.Cancel();

                ShutDownQueue(_semanticAnalysisDictionary);

                if (_currentTaskProgress != null)
                {
                    _currentTaskProgress.MarkCanceled();
                }
            }

            public override bool IsValid() => true;
        }

        /// <summary>
        /// Result of a load wait. Failed makes LoadAndGetMocTransformManagerAsync give up and
        /// return null. Succeeded and Invalidated make it look at the cache again and retry if no
        /// manager is there.
        /// </summary>
        enum LoadResult
        {
            Succeeded,
            Failed,
            Invalidated,
        }

        /// <summary>
        /// Encapsulates the data to do semantic analysis, can be used in queues of semantic analysis requests.
        /// </summary>
        private struct SemanticAnalysisParameters
        {

            #region Properties
            public CompileSpecification CompileSpecification { get; }

            public SemanticAnalysisCustomizationTransforms SemanticAnalysisCustomizationTransforms { get; }

            public CompileCancellationToken CompileCancellationToken { get; }

            public ProgressToken ProgressToken { get; }
            #endregion Properties

            public SemanticAnalysisParameters(CompileSpecification compileSpecification, SemanticAnalysisCustomizationTransforms transforms, CompileCancellationToken cancel, ProgressToken progress)
            {
                CompileSpecification = compileSpecification;
                SemanticAnalysisCustomizationTransforms = transforms;
                CompileCancellationToken = cancel;
                ProgressToken = progress;
            }
        }

        /// <summary>
        /// An activity that loads load transform managers and requests semantic analysis from it.
        /// This would allow to have semantic analysis scheduled in a worker thread.
        /// </summary>
        sealed class LoadAndRequestSemanticAnalysisActivity : ScheduledActivity
        {
            readonly AsyncTaskPriorityToken _workerPriority;
            readonly AnyMocCompiler _mocCompiler;
            readonly SemanticAnalysisParameters _semanticAnalysisParameters;
            readonly LoadWaitHandle _waitHandle;
            readonly CancellationTokenSource<CompileCancellationToken> _cancellationSource;
            private TargetCompilerIdentity TargetCompilerIdentity => _semanticAnalysisParameters.CompileSpecification.BuildSpec.TargetCompilerIdentity;

            public LoadAndRequestSemanticAnalysisActivity(AnyMocCompiler mocCompiler, SemanticAnalysisParameters semanticAnalysisParameters, LoadWaitHandle waitHandle, IScheduledActivityManager scheduledActivityManager, AsyncTaskPriorityToken priority)
                : base(ActivityResourceAffinities.UIThread, priority, nameof(LoadAndRequestSemanticAnalysisActivity))
            {
                _workerPriority = priority;
                _mocCompiler = mocCompiler;
                _semanticAnalysisParameters = semanticAnalysisParameters;
                _waitHandle = waitHandle;
                _cancellationSource = new CancellationTokenSource<CompileCancellationToken>(scheduledActivityManager);
            }

            public override bool IsValid() => true;

            protected override async Task<bool> OnDoWorkAsync()
            {
                // Registering with the cancellation manager ties this work to the target, so
                // OnTargetCompilerDetaching cancels it.
                using (_mocCompiler._cancellationManager.Register(TargetCompilerIdentity, _cancellationSource))
                {
                    // Canceled before starting, for example because the target detached between
                    // scheduling and running. Waiters get Failed so they stop retrying.
                    if (_cancellationSource.IsCancellationRequested)
                    {
                        _waitHandle.Set(LoadResult.Failed);
                        return true;
                    }

                    await _mocCompiler.LoadAndRequestSemanticAnalysisAsync(_semanticAnalysisParameters, _waitHandle, _workerPriority);

                    return true;
                }
            }

            protected override void OnCancelling()
            {
                base.OnCancelling();

                _cancellationSource.Cancel();

                // Set is idempotent, so this is harmless if OnDoWorkAsync already set a result.
                _waitHandle.Set(LoadResult.Failed);
            }
        }
        
        /// <summary>
        /// The actual SetGraphName transform class.
        /// </summary>
        private sealed class SetGraphName : IDfirTransform
        {
            private readonly CompilableDefinitionName _name;

            public SetGraphName(CompilableDefinitionName name)
            {
                _name = name;
            }

            public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
            {
                cancellationToken.ThrowIfCanceled();

                dfirRoot.Name = _name;
            }
        }

        /// <summary>
        /// Stamps in the I and O dependencies for mod generic as being from the clean signature we already have, since the graph was clean.
        /// </summary>
        private sealed class SetGraphTypes : IDfirTransform
        {
            private readonly List<ValriTor> _inputTypes;
            private readonly List<ValriTor> _outputTypes;
            private readonly CompileSpecification _openGenericCompileSpecification;

            public SetGraphTypes(IList<ValriTor> inputTypes, IList<ValriTor> outputTypes, CompileSpecification openGenericCompileSpecification)
            {
                // The lists are copied so later changes to the caller's lists do not affect the
                // transform. Null is treated as empty.
                _inputTypes = inputTypes != null ? new List<ValriTor>(inputTypes) : new List<ValriTor>();
                _outputTypes = outputTypes != null ? new List<ValriTor>(outputTypes) : new List<ValriTor>();
                _openGenericCompileSpecification = openGenericCompileSpecification;
            }

            public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
            {
                cancellationToken.ThrowIfCanceled();

                BuildSpec defaultBuildSpec = SemanticRevisionIdHelper.GetDefaultBuildSpec(dfirRoot);

                var codeDependency = new CodeDependency(_openGenericCompileSpecification.CloneWithNewBuildSpec(defaultBuildSpec), SemanticRevisionIdHelper.GetDefaultSemanticRevisionId(dfirRoot));

                // Makes the closed graph depend on the open generic at the default build spec and
                // revision, so changes to the open generic invalidate it.
                dfirRoot.AddDependency(dfirRoot, codeDependency);

                var index = 0;
                var types = _inputTypes;
                var firstOutput = true;

                foreach (var dataItem in dfirRoot.DataItems.Where(p => p.ConnectorPaneConfiguration != DataItemConnectorPaneConfiguration.None).OrderByDirectionThenByCallIndex())
                {
                    if (firstOutput && dataItem.ConnectorPaneInputPassingRule == NIParameterPassingRule.NotAllowed)
                    {
                        firstOutput = false;
                        index = 0;
                        types = _outputTypes;
                    }

                    if (index < types.Count)
                    {
                        dataItem.DataType = types[index];
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Runs as the last customization transform. It records the analysed closed graph's
        /// signature so that GetSemanticAnalysisSignatureForClosedGenericAsync can read it after
        /// DoSemanticAnalysisAsync returns.
        /// </summary>
        internal sealed class GetClosedGenericSignatureTransform : IDfirTransform
        {
            private readonly AnyMocCompiler _mocCompiler;
            private readonly CompileSpecification _closedCompileSpecification;
            private readonly CompileSpecification _openGenericCompileSpecification;

            public GetClosedGenericSignatureTransform(AnyMocCompiler mocCompiler, CompileSpecification closedCompileSpecification, CompileSpecification openGenericCompileSpecification)
            {
                Verifier.VerifyArgumentIsNotNull(mocCompiler, nameof(mocCompiler));

                _mocCompiler = mocCompiler;
                _closedCompileSpecification = closedCompileSpecification;
                _openGenericCompileSpecification = openGenericCompileSpecification;
            }

            public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
            {
                cancellationToken.ThrowIfCanceled();

                lock (_mocCompiler._closedGenericSignatureInfos)
                {
                    cancellationToken.ThrowIfCanceled();

                    var codeDependency = new CodeDependency(_openGenericCompileSpecification.CloneWithNewBuildSpec(SemanticRevisionIdHelper.GetDefaultBuildSpec(dfirRoot)), SemanticRevisionIdHelper.GetDefaultSemanticRevisionId(dfirRoot));

                    // Overwrites any earlier entry, so the latest analysis wins.
                    _mocCompiler._closedGenericSignatureInfos[_closedCompileSpecification] = new GenericSignatureInformation(
                        dfirRoot.MethodType,
                        dfirRoot.Name,
                        codeDependency,
                        DfirMessageHelper.ListAllNodeUserMessages(dfirRoot, true));
                }
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Cancel first, then remove, so tokens registered for the target are canceled before the
        /// manager forgets them.
        /// </summary>
        internal void OnTargetCompilerDetaching(TargetCompilerIdentity targetCompilerIdentity)
        {
            _cancellationManager.CancelAll(targetCompilerIdentity);
            _cancellationManager.Remove(targetCompilerIdentity);
        }

        /// <summary>
        /// Returns a <see cref="Task"/> that will be completed when all compiles for a target have been completed,
        /// canceled, or had a graph not requiring a recompile.
        /// This is meant only to be used to ensure that this target is not busy before modifying the target.
        /// It is not safe to use when any manager has a non null cancellation token.
        /// </summary>
        internal Task WaitForAllCompilesToCompleteAsync(TargetCompilerIdentity targetCompilerIdentity)
        {
            // Null identity means there is nothing to wait on.
            if (targetCompilerIdentity is null)
            {
                return Task.CompletedTask;
            }

            return _semanticAnalysisScheduler.WaitForSemanticAnalysisTasksToCompleteAsync(targetCompilerIdentity);
        }

        #region IActiveProjectListener Implementation

        /// <summary>
        /// Reverts the state from the old project: ShutDownQueue the dispatchers, shut down running activities,
        /// and clear the cache before loading from the new one.</summary>
        /// <param name="oldProject">The old project.</param>
        /// <param name="newProject">The new project.</param>
        void IActiveProjectListener.OnActiveProjectChanged(Project oldProject, Project newProject)
        {
            CleanUpStateForOldProject(oldProject);

            // For the default project, the previous scheduler reference is kept.
            // SetLocallyCachedSemanticAnalysisScheduler can only fill the field while it is null.
            if (!newProject.IsDefault)
            {
                _semanticAnalysisScheduler = newProject.GetSemanticAnalysisScheduler();
            }
        }

        /// <summary>
        /// Tries to set a semantic analysis scheduler in the cache if not null.
        /// If an scheduler has already been found, this keeps it.
        /// </summary>
        /// <param name="semanticAnalysisScheduler"></param>
        internal void SetLocallyCachedSemanticAnalysisScheduler(ISemanticAnalysisScheduler semanticAnalysisScheduler)
        {
            if (_semanticAnalysisScheduler == null)
            {
                _semanticAnalysisScheduler = semanticAnalysisScheduler;
            }
        }

        /// <summary>
        /// The queue is drained first so pending items release their source files. Wait handles are
        /// set to Failed last, so retrying waiters find an empty cache and a Failed result and
        /// stop.
        /// </summary>
        private void CleanUpStateForOldProject(Project oldProject)
        {
            ShutDownQueue(_semanticAnalysisDictionary);

            lock (_cache)
            {
                _cache.Clear();
            }

            lock (_closedGenericSignatureInfos)
            {
                _closedGenericSignatureInfos.Clear();
            }

            ShutDownWaitHandles();
        }

        #endregion

        /// <summary>
        /// C++mod's version of request semantic analysis if needed.
        /// </summary>
        /// <remarks>Will not return results to the compileSpec.</remarks>
        public void RequestSemanticAnalysisIfNeeded(
            CompileSpecification compileSpecification,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken,
            [CallerMemberName] string callerName = null)
        {
            RequestSemanticAnalysisAsyncIfNeeded(compileSpecification, default(SemanticAnalysisCustomizationTransforms), compileCancellationToken, progressToken, callerName);
        }

        private void RequestSemanticAnalysisAsyncIfNeeded(CompileSpecification compileSpecification, SemanticAnalysisCustomizationTransforms semanticAnalysisCustomizationTransforms, CompileCancellationToken compileCancellationToken, ProgressToken progressToken, string callerName)
        {
            // Without a build spec there is no target identity, which later steps need.
            if (null == compileSpecification.BuildSpec)
            {
                Log.ReportErrorInternal(4065211340u, "BuildSpec should not be null.");
                return;
            }

            var shouldRequestSemanticAnalysis = false;

            lock (_cache)
            {
                if (compileCancellationToken != null && compileCancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // If we don't have an SA item in the dispatcher queue,
                // fetch the mod signature to trigger one.
                shouldRequestSemanticAnalysis = !_cache.ContainsKey(compileSpecification);
            }

            if (shouldRequestSemanticAnalysis)
            {
                // Fire and forget. Missing tokens are replaced with fresh ones, because the load
                // path dereferences both.
                LoadAndRequestSemanticAnalysisIfNeededAsync(compileSpecification, semanticAnalysisCustomizationTransforms, compileCancellationToken ?? new CompileCancellationToken(), progressToken ?? new ProgressToken(nameof(RequestSemanticAnalysisAsyncIfNeeded)), callerName).IgnoreAwait();
            }
        }

        /// <summary>
        /// Sends a request to the Dispatcher to do some semantic analysis on a transform manager.
        /// This request is sent in the P23 case.
        /// </summary>
        /// <param name="mocTransformManager">The transform manager representing a set of transforms to be done on a loaded graph.</param>
        /// <param name="compileCancellationToken">The cancellation token.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="priority">The priority.</param>
        /// <param name="lockedSourceFile">The locked source file, the compile spec inside the transform manager should be equal to the file.</param>
        public void RequestSemanticAnalysis(
            BaseMocTransformManager mocTransformManager,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken,
            AsyncTaskPriorityToken priority,
            ILockedSourceFile lockedSourceFile)
        {
            // If we given a transform manager to do semantic analysis on then
            // we treat it with highest priority.
            // First lets define what a semantic analysis item is.
            var compileSpecification = mocTransformManager.CompileSpecification;

            try
            {
                lock (_cache)
                {
                    if (compileCancellationToken.IsCancellationRequested)
                    {
                        return;
                    }

                    // The manager goes into the cache before the analysis item is queued, so cache
                    // readers see the new manager even while analysis is still pending. A canceled
                    // request leaves the cache untouched.
                    _cache.Set(compileSpecification, mocTransformManager);
                }

                // The scheduler reports the highest priority requested so far for this
                // specification, so a re-run activity does not drop back to a lower priority.
                priority = GetMaxRequestedSemanticAnalysisPriorityOrCurrentPriority(compileSpecification, priority);

                // Task 559692: Set the priority to the maximum requested priority, to make sure requests to run SA are always
                // done with the highest priority. Comparing to the priority in the _semanticAnalysisDictionary actually does not
                // guarantee this, because the SA activity may be run by the scheduler and resetting the priority to the old priority.
                // This does not just apply to the CRIO targets mentioned in the task, but to all targets.
 
                var targetCompilerIdentity = compileSpecification.BuildSpec.TargetCompilerIdentity;
                
                // The cancellation manager contains token that link to each target's top-level ScheduledActivityManager.
                // This insures that any outstanding work is canceled when the target is detached.
                var unregisterTokenDisposable = _cancellationManager.CreateRegisteredToken(targetCompilerIdentity, ref compileCancellationToken);

                // If we have an SA item in the queue already, cancel it and replace it with the new one.
                lock (_semanticAnalysisDictionary)
                {
                    // A replaced item is not analysed. Its progress is canceled and its
                    // FinalAction runs now, since its activity will not find it. The activity
                    // created below handles the new item. The older activity, if it runs later,
                    // finds nothing or picks up the newer item.
                    if (_semanticAnalysisDictionary.TryGetValue(compileSpecification, out var oldItem))
                    {
                        oldItem.ProgressToken.MarkCanceled();
                        oldItem.FinalAction();
                    }

                    Action finalAction = () =>
                                         {
                                             unregisterTokenDisposable.Dispose();
                                             lockedSourceFile?.Dispose();
                                         };

                    _semanticAnalysisDictionary.Set(compileSpecification, new SemanticAnalysisItem(mocTransformManager, compileCancellationToken, progressToken, finalAction));

                    try
                    {
                        var activity = new SemanticAnalysisActivity(_semanticAnalysisDictionary, compileSpecification, ScheduledActivityManager, priority, _semanticAnalysisScheduler);

                        ScheduledActivityManager.RunActivityAsync(activity).IgnoreAwait();
                    }
                    catch (InvalidOperationException)
                    {
                        progressToken.MarkCanceled();
                        finalAction(); 
                    }
                }
            }
            finally
            {
                // If there's a waitHandle waiting for SA, there needs to be an SA item in the queue, which should already be the case above.
                // We have to do it in either event for the case where CompileCancellationToken.IsCancellationRequested == true after the
                // LoadSourceModelAsync call in LoadAndAnalyzeCodeFromStorageAsync. Note, however, that if it is equal to true above,
                // this will not do anything since no LoadWaitHandle will be in the dictionary (and there won't be an item in the dictionary).
                lock (_loadWaitHandles)
                {
                    // Runs even on the early return for cancellation, so a load waiter always gets
                    // a result once a manager has been offered. A canceled request yields
                    // Invalidated, which makes the waiter retry rather than fail.
                    if (_loadWaitHandles.TryGetValue(compileSpecification, out var waitHandle))
                    {
                        // Only wait handles created by requests to load and request SA will be in this dictionary so we are right
                        // by just setting this here.
                        var result = compileCancellationToken.IsCancellationRequested ? LoadResult.Invalidated : LoadResult.Succeeded;
                        waitHandle.Set(result);
                        _loadWaitHandles.Remove(compileSpecification);
                    }
                }
            }
        }

        private AsyncTaskPriorityToken GetMaxRequestedSemanticAnalysisPriorityOrCurrentPriority(CompileSpecification compileSpecification, AsyncTaskPriorityToken priority)
        {
            return _semanticAnalysisScheduler.GetMaxRequestedPriorityOrCurrentPriority(compileSpecification, priority);
        }

        internal static bool IsSemanticAnalysisActivity(ScheduledActivity activity)
        {
            return activity is SemanticAnalysisActivity;
        }

        /// <summary>
        /// Release any waits on load, but must be done carefully because we know finish semantic analysis still runs on them.
        /// </summary>
        private void ShutDownWaitHandles()
        {
            lock (_loadWaitHandles)
            {
                 // Failed ends every waiter's retry loop. Each Set's onSet also tries to remove
                 // its entry, which is already gone after GetAllValuesAndClear.
                 _loadWaitHandles.GetAllValuesAndClear().ForEach(l => l.Set(LoadResult.Failed));
            }
        }

        /// <summary>
        /// Static and locking the table itself, so it can run from an activity's OnCanceling as
        /// well as from the compiler.
        /// </summary>
        private static void ShutDownQueue(SemanticAnalysisDictionary semanticAnalysisDictionary)
        {
            lock (semanticAnalysisDictionary)
            {
                foreach (var item in semanticAnalysisDictionary.GetAllValuesAndClear())
                {
                    item.ProgressToken.MarkCanceled();
                    item.FinalAction();
                }
            }
        }

        /// <summary>
        /// Remove modifications out of dictionary for specific envoy name if the envoy is newer.
        /// All of the specs are removed except for the worker thread specs.
        /// </summary>
        /// <param name="envoyName"></param>
        public void InvalidateCacheOnModDateChange(CompilableEnvoyName envoyName)
        {
            InvalidateCacheOnModDateChange(envoyName, s => true);
        }

        /// <summary>
        /// Remove modifications out of dictionary for specific envoy name if the envoy is newer and
        /// it passes the provided predicate.
        /// All of the specs are removed except for the worker thread specs.
        /// </summary>
        /// <param name="envoyName"></param>
        /// <param name="invalidate">Return true if a cached compile spec should be invalidated</param>
        public void InvalidateCacheOnModDateChange(CompilableEnvoyName envoyName, Func<CompileSpecification, bool> invalidate)
        {
            lock (_loadWaitHandles)
            {
                lock (_cache)
                {
                    // Both locks are held together so a load cannot complete and repopulate the
                    // cache between cache removal and signalling its wait handle.
                    foreach (var compileSpecification in _cache.GetCompileSpecifications(envoyName))
                    {
                        if (invalidate(compileSpecification))
                        {
                            _cache.Remove(compileSpecification);
                        }
                    }

                    foreach (var compileSpecification in _loadWaitHandles.GetCompileSpecifications(envoyName))
                    {
                        if (invalidate(compileSpecification) && _loadWaitHandles.TryGetValue(compileSpecification, out var loadWaitHandle))
                        {
                            // Invalidated makes LoadAndGetMocTransformManagerAsync retry and load
                            // the changed source, rather than give up.
                            loadWaitHandle.Set(LoadResult.Invalidated);
                        }
                    }

                    lock (_closedGenericSignatureInfos)
                    {
                        // Unlike the other tables, closed generic entries are matched by envoy
                        // name here.
                        Func<CompileSpecification, bool> predicate = key => envoyName == key.EnvoyName && invalidate(key);
                        _closedGenericSignatureInfos.RemoveKeysWhere(predicate);
                    }

                    lock (_semanticAnalysisDictionary)
                    {
                        foreach (var compileSpecification in _semanticAnalysisDictionary.GetCompileSpecifications(envoyName))
                        {
                            if (invalidate(compileSpecification))
                            {
                                // Removed items must still have FinalAction run, to release the
                                // source file lock and token registration.
                                if (_semanticAnalysisDictionary.TryGetValue(compileSpecification, out var oldItem))
                                {
                                    oldItem.ProgressToken.MarkCanceled();
                                    oldItem.FinalAction();
                                }

                                _semanticAnalysisDictionary.Remove(compileSpecification);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the DFIR for an instance specified by the <see cref="CompileSpecification"/>.
        /// </summary>
        public async Task<DfirRoot> GetTargetDfirAsync(CompileSpecification compileSpecification,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken,
            [CallerMemberName] string callerName = null)
        {
            // The core returns the cached graph itself, so it is copied below before being handed
            // out.
            var result = await GetTargetDfirCoreAsync(compileSpecification, compileCancellationToken, progressToken, callerName);

            compileCancellationToken.ThrowIfCanceled();

            // Make a copy of the mod signature graph to give out.  It must not be modified, and we give out copies to prevent
            // client code from doing this accidentally (and having it have negative effects).  We do NOT need to clear the
            // busy signal for SA, as we just get a copy and nothing down the line should be messing with a busy signal for SA.
            DfirRoot copy = null;
            try
            {
                // The result is null when no manager could be loaded, and then null is returned.
                copy = result?.Copy();
            }
            catch (Exception e) when (CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
            {
                CompileHelper.LogException(e, "Unhandled exception while copying DfirRoot");
                var firstReflector = DfirReflectionUtilities.GetFirstOrDefaultReflector(result);
                if (firstReflector != null)
                {
                    await firstReflector.ReflectGeneralFrontEndCompileExceptionAsync(e, compileSpecification.Name.ToNameDisplayString());
                }
                // The exception is rethrown after reporting it to the graph's reflector, so
                // callers still see the failure.
                throw;
            }
            return copy;
        }

        /// <summary>
        /// Returns the method type of the mod signature for the <see cref="CompileSpecification"/>.
        /// </summary>
        internal async Task<ValriTor> GetTargetDfirMethodTypeAsync(CompileSpecification compileSpecification,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken)
        {
            var result = await GetTargetDfirCoreAsync(compileSpecification, compileCancellationToken, progressToken, nameof(GetTargetDfirMethodTypeAsync));

            compileCancellationToken.ThrowIfCanceled();

            // ValriTor.Unset stands in when no graph could be produced.
            return result?.MethodType ?? ValriTor.Unset;
        }

        /// <summary>
        /// The core method to return the DFIR for an instance specified by the <see cref="CompileSpecification"/>.
        /// It will give back references to the internal mod signature graphs.
        /// </summary>
        /// <param name="compileSpecification"></param>
        /// <param name="compileCancellationToken"></param>
        /// <param name="progressToken"></param>
        /// <returns></returns>
        private async Task<DfirRoot> GetTargetDfirCoreAsync(
            CompileSpecification compileSpecification,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken,
            string callerName)
        {
            var progressTask = new ProgressTaskId(CompilerServiceHelper.FrontEndCompileActivityName, compileSpecification.Name);
            progressToken.StartTask(progressTask);
            BaseMocTransformManager mocTransformManager = null;
            DfirRoot result;
            var targetCompilerIdentity = compileSpecification.BuildSpec.TargetCompilerIdentity;

            // The cancellation manager contains token that link to each target's top-level ScheduledActivityManager.
            // This insures that any outstanding work is canceled when the target is detached.
            var unregisterTokenDisposable = _cancellationManager.CreateRegisteredToken(targetCompilerIdentity, ref compileCancellationToken);
            try
            {
                // Loops until the manager used for compiling is still the cached one afterwards.
                // If it was replaced meanwhile by an invalidation or a newer request, the result
                // may be stale, so the work is redone.
                while (true)
                {
                    mocTransformManager = GetCurrentMocTransformManager(compileSpecification);

                    if (mocTransformManager == null)
                    {
                        // If we are dealing with a subscope build, then we need to build the open generic first
                        // (wouldn't otherwise get added to the cache because outlined generics claims the BuildSpec was for the mod scope).

                        if (compileSpecification.Name.HasSubscope)
                        {
                            // A subscope specification is never loaded directly. Evicting and
                            // rebuilding the open generic is expected to put the subscope's
                            // manager into the cache. If it does not, null is returned.
                            var openGenericCompileSpecification = compileSpecification.StripNameExtraInfo();
                            lock (_cache)
                            {
                                _cache.Remove(openGenericCompileSpecification);
                                lock (_closedGenericSignatureInfos)
                                {
                                    _closedGenericSignatureInfos.Remove(openGenericCompileSpecification);
                                }
                            }

                            // Recursive call with the stripped name, which has no subscope, so it
                            // takes the load branch.
                            await GetTargetDfirCoreAsync(openGenericCompileSpecification, compileCancellationToken, progressToken, callerName);
                            compileCancellationToken.ThrowIfCanceled();

                            // We don't care if a dependency modeler snuck in here and fixed the missing dependency in the open generic, because 
                            // we can't pass the CompileSpec along to the rest of the compile code for a subscope build.
                            // So be happy that the Chooser updated the cache with the right data.

                            lock (_cache)
                            {
                                _cache.TryGetValue(compileSpecification, out mocTransformManager);

                                if (mocTransformManager == null)
                                {
                                    return null;
                                }
                            }
                        }
                        else
                        {
                            mocTransformManager = await LoadAndGetMocTransformManagerAsync(compileSpecification, compileCancellationToken, progressToken, default(SemanticAnalysisCustomizationTransforms), callerName);
                            compileCancellationToken.ThrowIfCanceled();

                            if (mocTransformManager == null)
                            {
                                return null;
                            }
                        }
                    }

                    // If we are using blocking metadata, we may not be calling the DependencyModeler like we expect to do...so make sure that we do 
                    // the semantic analysis before the clients look at the DFIR.  If somebody really wants the freshest DFIR with dependencies filled in, just do the two step 
                    // version and call the SA request, followed by the DFIR Copy call

                    if (!compileSpecification.Name.HasSubscope)
                    {
                        // This api is not be permitted unless a queue has already been created and we are
                        // completely loaded.  Proceed to do blocking SA anyway, if a queue was not existing,
                        // that should be OK (don't want to add dependency modeling for everything even if
                        // a client just wants to know the node count or whatever)...
                        await _semanticAnalysisScheduler.RequestAndWaitForTrustedAsync(compileSpecification, compileCancellationToken, progressToken, "GetTargetDfirCoreAsync");
                        compileCancellationToken.ThrowIfCanceled();

                        // Proceed to do CompileToTargetDfir anyway, if a queue was not existing,
                        // that should be OK (don't want to add dependency modeling for everything
                        // even if a client just wants to know the node count or whatever)...

                        if (DidMocTransformManagerChange(compileSpecification, mocTransformManager))
                        {
                            // Guard against the target being rebuilt right after we check that we had a good compileResult.
                            // This passes SA but we still need to garuntee that the target is rebuilt if needed.
                            continue;
                        }
                    }

                    // Holds the same scheduler turn as SemanticAnalysisActivity, so the compile
                    // never overlaps semantic analysis of this specification.
                    using (await _semanticAnalysisScheduler.WaitForTurnToDoSemanticAnalysisAsync(compileSpecification))
                    {
                        // The callback evicts this manager from the cache, but only if the cache
                        // still holds this exact manager. A newer manager put there by another
                        // request is left in place.
                        result = await mocTransformManager.CompileToTargetDfirAsync(compileCancellationToken, progressToken, () =>
                        {
                            // CompileToTargetDfir_Internal may have been canceled before we could get the lock and did
                            // so before doing semantic analysis.  We want to make sure we force rebuild on the next build.
                            compileCancellationToken.ThrowIfCanceled();

                            lock (_cache)
                            {
                                if (_cache.TryGetValue(compileSpecification, out var item) && item == mocTransformManager)
                                {
                                    _cache.Remove(compileSpecification);

                                    lock (_closedGenericSignatureInfos)
                                    {
                                        _closedGenericSignatureInfos.Remove(compileSpecification);
                                    }
                                }
                            }
                        });
                    }

                    // A canceled compile returns its partial result without retrying.
                    // GetTargetDfirAsync then throws on the same token.
                    if (compileCancellationToken.IsCancellationRequested)
                    {
                        return result;
                    }

                    if (DidMocTransformManagerChange(compileSpecification, mocTransformManager))
                    {
                        continue;
                    }

                    break;
                }
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                throw;
            }
            finally
            {
                unregisterTokenDisposable.Dispose();

                progressToken.MarkTaskFinished(progressTask);
            }

            return result;
        }

        /// <summary>
        /// Compares references, not values, so a replaced manager is detected even when it is
        /// equal.
        /// </summary>
        private bool DidMocTransformManagerChange(CompileSpecification compileSpecification, BaseMocTransformManager manager)
        {
            return !ReferenceEquals(GetCurrentMocTransformManager(compileSpecification), manager);
        }

        private BaseMocTransformManager GetCurrentMocTransformManager(CompileSpecification compileSpecification)
        {
            BaseMocTransformManager mocTransformManager;

            lock (_cache)
            {
                _cache.TryGetValue(compileSpecification, out mocTransformManager);
            }

            return mocTransformManager;
        }

        /// <summary>
        /// Loads the signature graph from the cache or from the source file.
        /// It always makes sure that we have a waiting cache to provide the next transform manager for the given compile spec.
        /// </summary>
        private async Task<BaseMocTransformManager> LoadAndGetMocTransformManagerAsync(CompileSpecification compileSpecification, CompileCancellationToken compileCancellationToken, ProgressToken progressToken, 
            SemanticAnalysisCustomizationTransforms transforms, string callerName)
        {
            BaseMocTransformManager transformManager;

            // We might have already done this, but the caller might request the tm again or it might be invalidated by file changes and be
            // returned by another call.
            while (true)
            {
                // Each pass requests a load if needed, then checks the cache. It loops on
                // Succeeded or Invalidated without a manager and returns null only on Failed, so
                // it can repeat as long as invalidations keep arriving.
                compileCancellationToken.ThrowIfCanceled();

                // Create a child progress token at this level because before sending it to the SemanticAnalysis
                // we want we also need to track the progress of what we do before doing SA
                var saProgressToken = progressToken.CreateChildProgressToken();
                
                // If it's not in the cache we need to do semantic analysis on it, it gets stored in the transform manager cache for us.
                var result = await LoadAndRequestSemanticAnalysisIfNeededAsync(compileSpecification, transforms, compileCancellationToken, saProgressToken, callerName);

                lock (_cache)
                {
                    // Checked under the lock so a canceled caller never takes a manager from the
                    // cache.
                    compileCancellationToken.ThrowIfCanceled();

                    if (_cache.TryGetValue(compileSpecification, out transformManager) && transformManager != null)
                    {
                        break;
                    }

                    if (result != LoadResult.Failed)
                    {
                        continue;
                    }

                    return null;
                }
            }

            return transformManager;
        }

        private void LogExceptionAndSetLoadFailure(Exception e, LoadWaitHandle waitHandle)
        {
            CompileHelper.LogException(e, "Unhandled exception found while attempting to load " + waitHandle.CompileSpecification.EnvoyName.QualifiedName + ".");

            waitHandle.Set(LoadResult.Failed);
        }

        private async Task LoadAndRequestSemanticAnalysisAsync(SemanticAnalysisParameters semanticAnalysisParameters, LoadWaitHandle waitHandle, AsyncTaskPriorityToken priority)
        {
            try
            {
                // Ask the loader thread to load the source model. Update the priority if a higher priority is requested.
                var result = await Loader.LoadSourceModelAsync(semanticAnalysisParameters.CompileSpecification.EnvoyName, priority);

                // We're not going to do semantic analysis...the file is gone or was unloaded we can't load it and don't know that anybody cares, abandon work now...
                if (result.SourceFile == null)
                {
                    // The handle is set before the cleanup below, so waiters are released even if
                    // the cleanup throws.
                    waitHandle.Set(LoadResult.Failed);

                    var envoy = result.Envoy;

                    // If we're quitting for example, we won't have a root project.
                    if (envoy != null && Host != null && !Host.IsDisposed && envoy.Rooted && !envoy.Project.IsClosing)
                    {
                        // This file may have been renamed or removed. Clean up any state in our false positives cache...
                        var compilerService = envoy.GetCompilerService();

                        compilerService?.SetIsValidAfterGraphErrorsCheck(semanticAnalysisParameters.CompileSpecification, SemanticValidity.UnableToLoad);

                        await envoy.Project.GetSemanticAnalysisScheduler().OnSemanticAnalysisFailedAsync(semanticAnalysisParameters.CompileSpecification, CompileCancellationToken.NonCancellableToken);

                        compilerService?.DependenciesCache.MarkAsDeleted(envoy.GetCompilableEnvoyName());
                    }

                    return;
                }

                // We have a file, so we should request silent semantic analysis.
                RequestSemanticAnalysisAfterLoadFinished(result.SourceFile, semanticAnalysisParameters, waitHandle, priority);
            }
            catch (OperationCanceledException e)
            {
                LogExceptionAndSetLoadFailure(e, waitHandle);
            }
            catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
            {
                LogExceptionAndSetLoadFailure(e, waitHandle);

                if (!CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Ownership of sourceFile passes to the compiler service once that service is found.
        /// Otherwise it is disposed here. The wait handle gets Failed unless the request was handed
        /// off.
        /// </summary>
        private void RequestSemanticAnalysisAfterLoadFinished(ILockedSourceFile sourceFile, SemanticAnalysisParameters semanticAnalysisParameters, LoadWaitHandle waitHandle, AsyncTaskPriorityToken priority)
        {
            var shouldReleaseSourceFile = true;
            var handled = false;
            try
            {
                // This occurs after task signals completion since we have the lock and the task has not completed
                // we cannot be racing with another piece of code above doing a RequestSemanticAnalysis...or even doing two
                // compiles...that would have to be preceded by info being there in the semantic analysis cache.

                // We will have put in a wait handle above if the task is still waiting on us to reply with semantic analysis.
                var compilerService = sourceFile.Envoy?.QueryService<CompilerService>().FirstOrDefault();

                if (compilerService == null)
                {
                    return;
                }
                
                // From here on, the compiler service's request owns the locked file, even if the
                // call below throws.
                shouldReleaseSourceFile = false;
                
                // This is the current need to do semantic analysis, evaluated on each check so that
                // multiple changes that came in are still rechecked each time.
                Func<bool> isSemanticAnalysisOnLoadNeeded = () =>
                    {
                        lock (_cache)
                        {
                            return IsSemanticAnalysisOnLoadNeeded(semanticAnalysisParameters.CompileSpecification, semanticAnalysisParameters.SemanticAnalysisCustomizationTransforms);
                        }
                    };

                // Otherwise, we either have a transform manager already (and would silent request SA) or we need to load the XDoc...
                compilerService.RequestSemanticAnalysis(semanticAnalysisParameters.CompileSpecification, semanticAnalysisParameters.SemanticAnalysisCustomizationTransforms, semanticAnalysisParameters.CompileCancellationToken, semanticAnalysisParameters.ProgressToken, priority,
                    sourceFile, isSemanticAnalysisOnLoadNeeded, onFailure: () => waitHandle.Set(LoadResult.Failed), onCancel: () => waitHandle.Set(LoadResult.Invalidated));
                handled = true;

            }
            catch (Exception e) when (CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(e))
            {
                Log.LogError(659414744u, e, $"Exception while requesting SA after loading: {semanticAnalysisParameters.CompileSpecification} {CompilerTracing.CreateExceptionMessage(e)}");
            }
            finally
            {
                if (!handled)
                {
                    waitHandle.Set(LoadResult.Failed);
                }

                if (shouldReleaseSourceFile)
                {
                    sourceFile?.Dispose();
                }
            }
        }

        private bool IsSemanticAnalysisOnLoadNeeded(
            CompileSpecification compileSpecification,
            SemanticAnalysisCustomizationTransforms semanticAnalysisCustomizationTransforms)
        {
            // A cached manager is enough unless customization transforms are given. Closed generic
            // requests always carry transforms, so they always load.
            return !_cache.ContainsKey(compileSpecification) || !semanticAnalysisCustomizationTransforms.IsDefault;
        }


        /// <summary>
        /// The lock order _loadWaitHandles, then _cache matches InvalidateCacheOnModDateChange.
        /// Concurrent callers for the same specification share one wait handle and one activity.
        /// Returns an already-completed Succeeded task when no load is needed, so callers must then
        /// check the cache.
        /// </summary>
        private Task<LoadResult> LoadAndRequestSemanticAnalysisIfNeededAsync(
            CompileSpecification compileSpecification,
            SemanticAnalysisCustomizationTransforms semanticAnalysisCustomizationTransforms,
            CompileCancellationToken compileCancellationToken,
            ProgressToken progressToken,
            string callerName)
        {
            LoadWaitHandle loadWaitHandle = null;
            lock (_loadWaitHandles)
            {
                compileCancellationToken.ThrowIfCanceled();
                lock (_cache)
                {
                    compileCancellationToken.ThrowIfCanceled();

                    // If we don't have an SA item in the dispatcher queue, 
                    // fetch the mod signature to trigger one.
                    if (IsSemanticAnalysisOnLoadNeeded(compileSpecification, semanticAnalysisCustomizationTransforms))
                    {
                        CompilerEventSource.Log.SemanticAnalysisInvalidated(compileSpecification, nameof(LoadAndRequestSemanticAnalysisIfNeededAsync), callerName);
                        var priority = AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority;
                        if (!_loadWaitHandles.TryGetValue(compileSpecification, out loadWaitHandle))
                        {
                            compileCancellationToken.ThrowIfCanceled();
                            // onSet removes the entry once a result is known, so the next request
                            // after completion schedules a new load instead of reusing a finished
                            // handle.
                            loadWaitHandle = new LoadWaitHandle(compileSpecification, () =>
                            {
                                lock (_loadWaitHandles)
                                {
                                    _loadWaitHandles.Remove(compileSpecification);
                                }
                            });

                            // Registered before the activity runs. RequestSemanticAnalysis and the
                            // invalidation path find the handle here and set it.
                            _loadWaitHandles.Set(compileSpecification, loadWaitHandle);

                            var activity = new LoadAndRequestSemanticAnalysisActivity(this, new SemanticAnalysisParameters(compileSpecification, semanticAnalysisCustomizationTransforms, compileCancellationToken, progressToken), loadWaitHandle, ScheduledActivityManager, priority);

                            // Might be the fact that we are running the Chooser on target threads now that lock us up here for a while, when we fire a request to the Dispatcher
                            // We are scheduled at a priority of P8...this is bad if we have a really long queue on the Dispatcher with pending work for P24 transform managers...
                            // this is fairly bad, we don't want this thread waiting too long and hogging a P8 target thread (and this API is public)...instead we can create a
                            // wait handle...where the first request is what fires the request for the manager...
                            loadWaitHandle.LoadAndRequestActivity = activity;
                            try
                            {
                                ScheduledActivityManager.RunActivityAsync(activity).IgnoreAwait();
                            }
                            catch (InvalidOperationException)
                            {
                                // No activity will run, so waiters are released at once with
                                // Failed.
                                loadWaitHandle.Set(LoadResult.Failed);
                            }
                        }
                        else
                        {
                            // The existing wait handle is still the one controlled by the request for SA, so we should check to see if we need to
                            // increase its priority to the priority of this most recent request.
                            if (priority.Priority > loadWaitHandle.LoadAndRequestActivity.Priority.Priority)
                            {
                                ScheduledActivityManager.RunUIActivityAsync(priority, "Increase Load Priority", () => { ScheduledActivityManager.IncreaseActivityPriority(loadWaitHandle.LoadAndRequestActivity, priority.Priority); }).IgnoreAwait();
                            }
                        }
                    }
                }
            }

            // Each caller waits with its own token. Cancelling one caller's wait does not cancel
            // the shared load.
            return loadWaitHandle?.TaskWithCancellation(compileCancellationToken) ?? Task.FromResult(LoadResult.Succeeded);
        }
        #endregion

        /// <summary>
        /// Gets the available method types, as a list.
        /// These overloads are passed to the Outlined Generic Method Wiener to get the concrete mod set for closing
        /// and is schedule on the same transform manager and worker thread for queueing purposes.
        /// </summary>
        internal async Task<GenericSignatureInformation> GetSemanticAnalysisSignatureForClosedGenericAsync(
            CompileSpecification compileSpecification,
            CompileSpecification callingGraph,
            IList<ValriTor> inputTypes,
            IList<ValriTor> outputTypes,
            CompileCancellationToken cancelToken,
            ProgressToken progressToken,
            TargetCompiler targetCompiler)
        {
            // Subscope names take the open-generic path in GetTargetDfirCoreAsync, so they are
            // refused here.
            if (compileSpecification.Name.HasSubscope)
            {
                throw new NotSupportedException("GetSemanticAnalysisSignatureForClosedGeneric() does not support outlined generics.");
            }

            var closedCompileSpecification = targetCompiler.CreateClosedGenericName(compileSpecification, inputTypes, outputTypes);

            // Make the unknown default output signature note on the DFIR checks what callingGraph is...if that errors, we escalate to
            // client code...
            var defaultSignatureInfo = new GenericSignatureInformation(
                ValriTor.Unset,
                closedCompileSpecification.Name,
                new CodeDependency(compileSpecification, SemanticRevisionId.Invalid),
                Enumerable.Empty<DfirNodeMessagePair>());

            CompileThreadState compileThreadState;
            var startedTheThreadState = false;
            EventHandler cancelHandler = null;
            lock (_compileThreadStateManager)
            {
                cancelToken.ThrowIfCanceled();

                // Reuses the compile state of the calling graph, so a closed generic that
                // recursively needs itself is detected by TryStartCompiling failing.
                compileThreadState = _compileThreadStateManager.FindCompileStateContaining(callingGraph);

                // If we haven't already started a compile state, do it...
                if (compileThreadState == null)
                {
                    compileThreadState = _compileThreadStateManager.RegisterCompileThread();

                    compileThreadState.TryStartCompiling(callingGraph, cancelToken);
                    startedTheThreadState = true;

                    // If the token is canceled before the finally block runs, the state this call
                    // registered is unregistered right away.
                    cancelHandler = (obj, eventArgs) =>
                        {
                            lock (_compileThreadStateManager)
                            {
                                _compileThreadStateManager.UnregisterCompileThread(compileThreadState);
                            }
                        };

                    cancelToken.Canceled += cancelHandler;
                }

                // False means this closed specification is already being compiled in the same
                // state, which would be a recursive cycle. The default information is returned
                // marked as breaking that cycle instead of waiting on itself.
                if (compileThreadState.TryStartCompiling(closedCompileSpecification, cancelToken) == false)
                {
                    // If we registered the thread state, cleanup.
                    if (startedTheThreadState)
                    {
                        compileThreadState.FinishCompiling();
                        _compileThreadStateManager.UnregisterCompileThread(compileThreadState);
                        cancelToken.Canceled -= cancelHandler;
                    }

                    // Not able to start a closed generic method compile...
                    defaultSignatureInfo.MarkBreakingRecursiveCycle();

                    return defaultSignatureInfo;
                }
            }

            try
            {
                BaseMocTransformManager mocTransformManager;

                lock (_cache)
                {
                    cancelToken.ThrowIfCanceled();
                    
                    // See if we've already done this closed generic!
                    _cache.TryGetValue(closedCompileSpecification, out mocTransformManager);
                }

                // Add transforms to set the graph name and the i/o types on the mod generic, based on the req'd name and types, since we know we have a good mod signature.
                // Then add a transform to get the mod signature at the end, which we can cache for reuse.
                if (mocTransformManager == null)
                {
                    var setGraphName = new SetGraphName(closedCompileSpecification.Name);
                    var insertGraphTypes = new SetGraphTypes(inputTypes, outputTypes, compileSpecification);

                    var retrieveModSig = new GetClosedGenericSignatureTransform(this, closedCompileSpecification, compileSpecification);

                    // Order matters: the name and types are stamped before the signature is
                    // captured, so the recorded signature reflects the closed types.
                    var customTransforms = new SemanticAnalysisCustomizationTransforms(setGraphName, insertGraphTypes, retrieveModSig);

                    mocTransformManager = await LoadAndGetMocTransformManagerAsync(closedCompileSpecification, cancelToken, progressToken, customTransforms, nameof(GetSemanticAnalysisSignatureForClosedGenericAsync));

                    cancelToken.ThrowIfCanceled();

                    if (mocTransformManager == null)
                    {
                        return defaultSignatureInfo;
                    }
                }

                // Analysis runs again even for a cached manager, under the scheduler turn. The
                // signature table is filled only by the transform during that analysis.
                using (await _semanticAnalysisScheduler.WaitForTurnToDoSemanticAnalysisAsync(closedCompileSpecification))
                {
                    await mocTransformManager.DoSemanticAnalysisAsync(cancelToken, progressToken);
                }

                lock (_closedGenericSignatureInfos)
                {
                    cancelToken.ThrowIfCanceled();

                    // The entry may be missing if an invalidation cleared it after analysis. The
                    // default information is then returned.
                    if (_closedGenericSignatureInfos.TryGetValue(closedCompileSpecification, out var signatureInfo))
                    {
                        return signatureInfo;
                    }
                }

                return defaultSignatureInfo;
            }
            finally
            {
                lock (_compileThreadStateManager)
                {
                    compileThreadState.FinishCompiling();

                    // If we registered the thread state, cleanup.
                    if (startedTheThreadState)
                    {
                        compileThreadState.FinishCompiling();
                        _compileThreadStateManager.UnregisterCompileThread(compileThreadState);
                        cancelToken.Canceled -= cancelHandler;
                    }
                }
            }
        }
    }
}
