/*
 * Reads the current task priority and lets compiler work wait while higher-priority tasks are
 * active, turning cancellation into a compile cancel.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Compiler
{
  public static class CompilerAsyncHelpers
  {
    internal static AsyncTaskPriority CurrentPriority
    {
      get
      {
        // Uses the priority of the running PrioritizedTaskScheduler; under any other scheduler it
        // falls back to the priority recorded for the current thread.
        PrioritizedTaskScheduler prioritizedScheduler = TaskScheduler.Current as PrioritizedTaskScheduler;
        if (prioritizedScheduler is not null)
        {
          return prioritizedScheduler.Priority.Priority;
        }
        return PrioritizedTaskSchedulerManager.CurrentThreadAsyncPriority.Priority;
      }
    }

    public static async Task StarveWhileActiveHighPriorityAsync(CancellationTokenBase cancellationToken, CompileSpecification compileSpecification, [CallerMemberName] string callerName = null)
    {
      using CancellationTokenTranslator systemTokenTranslator = cancellationToken.AllocateSystemTokenTranslator();
      // An OperationCanceledException from the wait is rethrown as the compiler's own cancel
      // exception, so callers deal with one cancellation type.
      try
      {
        await PrioritizedTaskSchedulerManager.StarveWhileActiveHighPriorityAsync(systemTokenTranslator.SystemToken, 50);
      }
      catch (OperationCanceledException)
      {
        CompileCanceledException.ThrowIt();
      }
    }
  }
}
