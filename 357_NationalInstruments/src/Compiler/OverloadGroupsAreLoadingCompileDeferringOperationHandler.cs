using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Holds compile triggers back while background overload group loads are still running, and
    /// releases them once all recorded loads finish.
    /// </summary>
    internal sealed class OverloadGroupsAreLoadingCompileDeferringOperationHandler : CompileDeferringOperationHandler
    {
        // This class is necessary as we cannot use existing public APIs to wait till all
        // pending overload group load tasks have finished. This translates to the following:
        // ------
        // CompilerService.Service.GetCompileOperationForSpecification does not work here as the return value is not available for alib siblings of analysis deferring libraries
        // ScheduledActivityManager.RequestMutexForActivity (Async) does not work as it does not wait till all pending tasks are done. For such a discrepancy between the design for overload disambiguation
        // and our model, use a compile deferral operation to wait till necessary overload group loads have finished.
        public OverloadGroupsAreLoadingCompileDeferringOperationHandler(CompilerService service) : base(service)
        {
            _compilerService = service;
        }

        internal bool WaitForOverloadGroupsToLoad(PendingOverloadGroupLoad pendingGroupLoadInformation)
        {
            if (!pendingGroupLoadInformation.DoesSemanticAnalysisNeedToReRunAfterOverloadGroupsAreLoaded)
            {
                return false;
            }

            // Set before the activity is scheduled so that ShouldDeferTrigger already reports true
            // for any trigger arriving before the wait starts.
            _hasUnfinishedOverloadDisambiguationTasks = true;

            _compilerService.ScheduledActivityManager
                .RunUIActivityAsync(
                    _compilerService.AssociatedEnvoy.AssociatedWorkerPriority,
                    $"{_compilerService.DefaultCompileSpecification.Name} completed Semantic Analysis without loading overload groups; waiting till overload groups are loaded.",
                    token => WaitForOverloadGroupsToLoadAsync(pendingGroupLoadInformation, token))
                .IgnoreAwait(nameof(WaitForOverloadGroupsToLoad));

            // True tells the caller that a deferral is now in progress; false means there was
            // nothing to wait for.
            return true;
        }

        private async Task WaitForOverloadGroupsToLoadAsync(PendingOverloadGroupLoad pendingGroupLoadInformation, CancellationToken cancellationToken)
        {
            // If the service is no longer valid, the flag stays set and OnOperationComplete is
            // never raised for this wait.
            if (!_compilerService.IsCompilerServiceInValidState)
            { 
                return; 
            }

            // WhenAll rethrows if any load task faults, so then the clear, the flag reset and the
            // completion notice below do not run.
            await Task.WhenAll(pendingGroupLoadInformation.PendingOverloadDisambiguationTasks);
            // Cleared only after every task has finished, so a later check of the same instance
            // reports nothing left to re-run.
            pendingGroupLoadInformation.ClearPendingOverloadDisambiguationTasks();

            _hasUnfinishedOverloadDisambiguationTasks = false;

            // Called only after the flag is reset, so triggers released by this notice are no
            // longer deferred.
            OnOperationComplete();
        }

        public override bool ShouldDeferTrigger => this._hasUnfinishedOverloadDisambiguationTasks;

        private bool _hasUnfinishedOverloadDisambiguationTasks = false;

        private readonly CompilerService _compilerService;
    }
}
