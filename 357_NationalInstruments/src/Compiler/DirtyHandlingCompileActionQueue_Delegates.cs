using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Delegate used to request changing the SemanticAnalysisPriorities.  This is taking in a semanticAnalysisLock because
    /// otherwise if we took a lock inside the DCAQ and then asked for another in ChangePriority it could create a deadlock.
    /// This delegate will:
    /// NOTE:  This API does not block.  It only increments the semantic analysis priority and returns.
    /// 1) Temporarily take the semantic analysis lock to verify that the DCAQ is not locked.
    /// 2) Calculate a new request count for the request.  This request count is guaranteed to be higher than any other request count that is currently active.
    /// 3) Change the thread priority for the DCAQ thread.
    /// 4) If the DCAQ currently holds the lock, it will increment the current holder count.
    /// 5) Release the lock.
    /// 
    /// Sample implementation:
    /// {
    ///     semanticAnalysisLock.PriorityWait(TaskQueuePriorities.Critical);
    ///         long semanticAnalysisPriorityRequestCount = CalculateSemanticAnalysisPriorityRequestCount(priority);
    ///         SemanticAnalysisPriorities = (semanticAnalysisPriorityRequestCount, priority);
    ///         if (IsCurrentlyHoldingTheSemanticAnalysisLock)
    ///         {
    ///             HolderCount = HolderCount + 1;
    ///         }
    ///     semanticAnalysisLock.Exit();
    /// }
    /// </summary>
    /// <param name="semanticAnalysisLock"></param>
    /// <param name="requestedPriority"></param>
    internal delegate void BoostSemanticAnalysisPriorityFunction(PriorityCriticalSection semanticAnalysisLock, AsyncTaskPriority requestedPriority);

    /// <summary>
    /// Delegate is called any time the DCAQ has determined that a file is dirty and needs to be compiled, but it doesn't have
    /// compiler rights on the requestedSpecAndQName.
    /// </summary>
    /// <param name="requestedSpecAndQName"></param>
    internal delegate void RequestTrustedHandler(SpecAndQName requestedSpecAndQName);
}
