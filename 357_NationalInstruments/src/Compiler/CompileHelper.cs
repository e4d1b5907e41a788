using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
  public static class CompileHelper
  {
    public static string ConvertToValidCompiledName(string rawName)
    {
      return StringUtilities.MakeIdentifier(rawName, MakeIdentifierPolicies.ReplaceWithUnderscore);
    }

    internal static bool HasPendingDependencyUpdatesIgnoreIndefinitelyDeferringTargets(Definition definition)
    {
      PendingDeferredExportsQueryData queryData = new PendingDeferredExportsQueryData();
      queryData.DefinitionToCheck = definition;
      queryData.ConsiderTarget = envoy =>
      {
        // Detached or detaching envoys, and envoys deferring exports indefinitely, are skipped so
        // they can't make a definition look pending forever.
        return !envoy.IsDetachedOrDetaching() && !IsEnvoyIndefinitelyDeferringExportsChangedNotifications(envoy);
      };
      // A definition without a parent scope or linker has no pending updates, so the result is
      // false.
      return definition.ParentScope?.Linker?.HasPendingDeferredExports(queryData) ?? false;
    }

    public static bool IsEnvoyIndefinitelyDeferringExportsChangedNotifications(Envoy envoy)
    {
      return envoy.IsDeferringExportsChangedNotifications();
    }

    /// <summary>
    /// Provide a lightweight UI API that executes synchronously and will not do a lot of extra stuff.  This should be used when modeler
    /// needs to do something on the UI thread synchronously based on input from a background thread but it is not a long operation.
    /// </summary>
    /// <param name="host">Composition Host</param>
    /// <param name="action">Action to execute on the ui thread</param>
    /// <param name="description">Description</param>
    public static void SynchronouslyDoOnUIThread(ICompositionHost host, Action<bool> action, [CallerMemberName] string description = "")
    {
      // A null host or a call already on the UI thread runs the action inline with canceled false,
      // which avoids blocking on itself.
      if (host == null || host.CheckAccess())
      {
        action(false);
      }
      else
      {
        var scheduledActivityManager = host.GetSharedExportedValue<IScheduledActivityManager>();
        SynchronouslyDoOnUIThread_Core(scheduledActivityManager, action, description);
      }
    }

    /// <summary>
    /// Provide a lightweight UI API that executes synchronously and will not do a lot of extra stuff.  This should be used when modeler
    /// needs to do something on the UI thread synchronously based on input from a background thread but it is not a long operation.
    /// This version of this method takes an <see cref="IScheduledActivityManager"/>, which should be passed in exactly once upon entry from UI thread.
    /// </summary>
    /// <param name="scheduledActivityManager">the scheduled activity manager that will schedule the action on the UI thread</param>
    /// <param name="operationValid">returns false if the operation becomes invalid</param>
    /// <param name="action">Action to execute on the ui thread</param>
    /// <param name="description">Description</param>
    public static void SynchronouslyDoOnUIThreadCancelable(IScheduledActivityManager scheduledActivityManager, Func<bool> operationValid, Action<bool> action, [CallerMemberName] string description = "")
    {
      SynchronouslyDoOnUIThread_Core(scheduledActivityManager, action, operationValid, description);
    }

    public static void SynchronouslyDoOnUIThreadCancelable(PlatformDispatcher dispatcher, Func<bool> operationValid, Action<bool> action, [CallerMemberName] string description = "")
    {
      var done = false;
      var pending = 1;
      // Spins on the caller's thread until the UI thread runs the action or operationValid turns
      // false; done is set only after the action completes.
      dispatcher.BeginInvokeIfNecessary(() => operationValid(), () =>
      {
        if (operationValid() && Interlocked.Decrement(ref pending) == 0)
        {
          action(false);
          done = true;
        }
      }, description);
      // Thread.Sleep(0) yields the time slice without sleeping, so the wait ends as soon as either
      // condition changes.
      while (!done && operationValid())
      {
        Thread.Sleep(0);
      }

      if (!done && Interlocked.Decrement(ref pending) == 0)
      {
        // operationValid has turned false, so the action never was executed. In this case we call the action with canceled == true.
        action(true);
      }
    }

    public static void SynchronouslyHoldUiThreadCancelable(PlatformDispatcher dispatcher, Func<bool> operationValid, Action<bool> action, [CallerMemberName] string description = "")
    {
      // On the UI thread the action runs at once, and it is told it was canceled if the operation
      // is already invalid.
      if (dispatcher.CheckAccess())
      {
        action(!operationValid());
      }
      else
      {
        // The UI-thread callback spins until done becomes true, holding the UI thread while this
        // thread runs the action.
        var done = new[] { false };
        var uiThreadHeld = false;

        dispatcher.BeginInvoke(() => operationValid(), () =>
        {
          if (operationValid())
          {
            uiThreadHeld = true;
          }
          while (!done[0] && operationValid())
          {
            Thread.Sleep(0);
          }
        }, description);

        // Waits until the UI thread is held or the operation stops being valid; the action then
        // runs on this thread, not the UI thread.
        while (!uiThreadHeld && operationValid())
        {
          Thread.Sleep(0);
        }

        if (uiThreadHeld)
        {
          action(false);
          done[0] = true;
        }
        else
        {
          // The UI thread was never held, so the action runs with canceled true.
          action(true);
        }
      }
    }

    public static void SynchronouslyDoOnUIThread(IScheduledActivityManager activityManager, Action<bool> action, [CallerMemberName] string description = "")
    {
      // A null manager or a call already on the UI thread runs the action inline.
      if (activityManager == null || activityManager.IsUIThread)
      {
        action(false);
      }
      else
      {
        SynchronouslyDoOnUIThread_Core(activityManager, action, description);
      }
    }

    /// <summary>
    /// Does most of the actual work, which is to wait on a synchronization object and create and enqueue a 
    /// scheduled activity that will execute the action and signal the synchronization object.
    /// </summary>
    /// <param name="scheduledActivityManager">the scheduled activity manager to wait on</param>
    /// <param name="action">the action to execute when the UI thread runs us</param>
    /// <param name="description">description</param>
    private static void SynchronouslyDoOnUIThread_Core(IScheduledActivityManager scheduledActivityManager, Action<bool> action, string description)
    {
      SynchronouslyDoOnUIThread_Core(scheduledActivityManager, action, null, description);
    }

    /// <summary>
    /// Does most of the actual work, which is to wait on a synchronization object and create and enqueue a 
    /// scheduled activity that will execute the action and signal the synchronization object.
    /// </summary>
    /// <param name="scheduledActivityManager">the scheduled activity manager to wait on</param>
    /// <param name="action">the action to execute when the UI thread runs us</param>
    /// <param name="operationValid">returns false if the operation becomes invalid and we can stop waiting</param>
    /// <param name="description">description</param>
    private static void SynchronouslyDoOnUIThread_Core(IScheduledActivityManager scheduledActivityManager, Action<bool> action, Func<bool> operationValid, string description)
    {
      if (scheduledActivityManager.IsUIThread)
      {
        action(false);
        return;
      }

      // With no validity callback the wait blocks until the event fires; with one, the wait polls
      // so it can stop early.
      var hasOperationValid = operationValid != null;
      operationValid ??= () => true;
      using (var completeEvent = new AutoResetEvent(false))
      {
        // done starts at 1 and both the activity and the canceling waiter decrement it; only the
        // side that reaches 0 runs the action, so it runs exactly once, either canceled or not.
        var done = 1;
        Exception activityException = null;

        // Must create a BasicActivityWithCancel because we want to unblock the original thread
        // currently waiting on the completeEvent as soon as the activity is canceled.
        var activity = new BasicActivityWithCancel(ActivityResourceAffinities.UIThread, AsyncTaskPriorityHelpers.MaxPriorityOrCurrentBackgroundThread(AsyncTaskPriority.UI), description, operationValid, canceled =>
        {
          try
          {
            // If the operation has turned invalid, the activity skips the action and leaves the
            // decrement to the waiter.
            if (operationValid() && Interlocked.Decrement(ref done) == 0)
            {
              action(canceled);
            }
          }
          catch (CompileCanceledException ex)
          {
            activityException = new ExceptionDuringSynchronousUIThreadWaitException("Exception occurred during activity scheduled for UI Thread.  See InnerException for more details", ex);
          }
          catch (Exception ex) when (CompileExceptionHelper.CodeBoundaryPolicyAllowsCatching(ex))
          {
            activityException = new ExceptionDuringSynchronousUIThreadWaitException("Exception occurred during activity scheduled for UI Thread.  See InnerException for more details", ex);
          }

          // The event is signaled only while valid; after invalidation the polling waiter exits
          // through its own check instead.
          if (operationValid())
          {
            completeEvent.Set();
          }
        });

        // A rejected activity would leave the caller waiting forever, so this fails fast.
        if (!scheduledActivityManager.Enqueue(activity))
        {
          throw new InvalidOperationException("Failed to enqueue async activity");
        }

        if (hasOperationValid)
        {
          // A busy poll with WaitOne(0) re-checks validity on each pass without a blocking
          // timeout.
          do
          {
          }
          while (operationValid() && !completeEvent.WaitOne(0));

          // The waiter wins the decrement only when the activity never ran the action, so the
          // action runs here with canceled true.
          if (Interlocked.Decrement(ref done) == 0)
          {
            action(true);
          }
        }
        else
        {
          completeEvent.WaitOne();
        }

        // An exception thrown on the UI thread is rethrown on the waiting thread, wrapped so its
        // origin is kept.
        if (activityException != null)
        {
          throw activityException;
        }
      }
    }

    internal static void LogException(Exception e, string preamble)
    {
      Log.LogError(0xda1e6d29, e, preamble + " Exception was " + MocReflector.CreateExceptionMessage(e));
    }
  }

  /// <summary>
  /// Exception that wraps an exception thrown by an activity scheduled on the UI thread
  /// while another thread was synchronously waiting on it.
  /// </summary>
  [Serializable]
  public class ExceptionDuringSynchronousUIThreadWaitException : Exception
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public ExceptionDuringSynchronousUIThreadWaitException()
    {
    }

    /// <summary>
    /// Constructor with messages
    /// </summary>
    /// <param name="message">The error message that explains the reason for the exception.</param>
    public ExceptionDuringSynchronousUIThreadWaitException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Serialization constructor
    /// </summary>
    /// <param name="info">Serialization information</param>
    /// <param name="context">Serialization context</param>
    protected ExceptionDuringSynchronousUIThreadWaitException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// Constructor with messages and a wrapped inner exception
    /// </summary>
    /// <param name="message">The error message that explains the reason for the exception.</param>
    /// <param name="innerException">The exception that is the cause of the current exception, or a null exception reference (Nothing in Visual Basic) if no inner exception is specified.</param>
    public ExceptionDuringSynchronousUIThreadWaitException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
