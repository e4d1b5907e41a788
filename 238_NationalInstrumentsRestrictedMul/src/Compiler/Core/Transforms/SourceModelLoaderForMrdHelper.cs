using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Configuration;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Helper 
    /// </summary>
    internal class SourceModelLoaderForMrdHelper : ScheduledActivity
    {
        /// <summary>
        /// TrySetResult lets only the first completion count, so whichever of finishing or
        /// cancelling comes first sets the result.
        /// </summary>
        private readonly TaskCompletionSource<ILockedSourceFile> _completed;
        private readonly ISourceModelLoader _loader;
        private readonly QualifiedName _nameOfSourceModel;
        private readonly CancellationTokenSource<CompileCancellationToken> _asyncTaskCancellationSource;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="compileInfo">The compile info providing the loader and activity manager</param>
        /// <param name="nameOfSourceModel">The name of the source model to load</param>
        /// <param name="completion">Completed with the loaded source file, or null</param>
        public SourceModelLoaderForMrdHelper(DspDiagramCompileInfo compileInfo, QualifiedName nameOfSourceModel, TaskCompletionSource<ILockedSourceFile> completion)
            : base(ActivityResourceAffinities.MultiThreaded, AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority, "Perform Load for Semantic Analysis")
        {
            // Checked in the constructor so a missing loader fails before the activity is
            // scheduled.
            Verifier.VerifyArgumentIsNotNull(compileInfo.SourceModelLoader, "Loader (an MEF import)");
            _completed = completion;
            _loader = compileInfo.SourceModelLoader;
            _nameOfSourceModel = nameOfSourceModel;
            // OnCancelling cancels this source, which makes a run that has not started yet return
            // early.
            _asyncTaskCancellationSource = new CancellationTokenSource<CompileCancellationToken>(compileInfo.ScheduledActivityManager);
        }

        /// <summary>
        /// Always Valid
        /// </summary>
        /// <returns>Always true</returns>
        public override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// RunLoader
        /// </summary>
        /// <param name="compileInfo">The compile info providing the loader and activity manager</param>
        /// <param name="nameOfSourceModel">The name of the source model to load</param>
        /// <returns>A task yielding the loaded source file, or null</returns>
        internal static Task<ILockedSourceFile> RunLoaderAsync(DspDiagramCompileInfo compileInfo, QualifiedName nameOfSourceModel)
        {
            var taskCompletion = new TaskCompletionSource<ILockedSourceFile>();

            var analysisTask = new SourceModelLoaderForMrdHelper(compileInfo, nameOfSourceModel, taskCompletion);
            // The activity is not awaited here; callers observe only the returned task.
            compileInfo.ScheduledActivityManager.RunActivityAsync(analysisTask).IgnoreAwait2();
            return taskCompletion.Task;
        }

        /// <summary>
        /// OnDoWorkAsync
        /// </summary>
        /// <returns>Always true</returns>
        protected override async Task<bool> OnDoWorkAsync()
        {
            if (_asyncTaskCancellationSource.IsCancellationRequested)
            {
                return true;
            }
            try
            {

                var loaderResults = await _loader.LoadSourceModelAsync(new CompilableEnvoyName(_nameOfSourceModel, NationalInstruments.ExecutionFramework.CompilableDefinitionName.NoComponent), AsyncTaskPriorityHelpers.WorkerNormalOrInheritedPriority);
                // A null loader result completes the task with null rather than faulting it.
                _completed.TrySetResult(loaderResults?.SourceFile);
            }
            catch (Exception ex) when (ex is OperationCanceledException || NationalInstruments.Compiler.CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(ex))
            {
                // Cancellation and permitted failures both complete with null, so awaiting callers
                // see no exception from these.
                _completed.TrySetResult(null);
            }
            return true;
        }

        /// <summary>
        /// OnCancelling
        /// </summary>
        protected override void OnCancelling()
        {
            base.OnCancelling();
            _asyncTaskCancellationSource.Cancel();
            // Releases waiting callers with null even if the work never runs.
            _completed.TrySetResult(null);
        }
    }
}
