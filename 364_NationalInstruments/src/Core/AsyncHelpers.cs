using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers for tasks: cached completed tasks, fire-and-forget, and synchronous waits.
    /// </summary>
    public static class AsyncHelpers
    {
        /// <summary>
        /// Gets a task that has already completed.
        /// </summary>
        public static Task CompletedTask { get; } = Task.CompletedTask;

        /// <summary>
        /// Gets a task that has already completed with true.
        /// </summary>
        public static Task<bool> TrueCompletedTask { get; } = Task.FromResult(true);

        /// <summary>Gets a task that completes once a dispatcher has run its work queued at a priority (the scripting's
        /// playback lets the editor update between actions).</summary>
        public static Task YieldWithPriority(PlatformDispatcher dispatcher, PlatformDispatcherPriority priority)
        {
            return dispatcher.InvokeAsync(priority, PlatformDispatcher.AsyncOperationAlwaysValid, () => { }, CancellationToken.None);
        }

        /// <summary>
        /// Gets a task that has already completed with false.
        /// </summary>
        public static Task<bool> FalseCompletedTask { get; } = Task.FromResult(false);

        /// <summary>
        /// Gets a completed task whose result is a null string (341's context help info service answers no help file with it).
        /// </summary>
        public static Task<string> NullStringCompletedTask { get; } = Task.FromResult<string>(null);

        /// <summary>
        /// Returns the cached completed task for <paramref name="value"/>.
        /// </summary>
        public static Task<bool> CompletedTaskFromBoolean(bool value)
        {
            return value ? TrueCompletedTask : FalseCompletedTask;
        }

        /// <summary>
        /// Lets a task run on without awaiting it, as <see cref="IgnoreAwait(Task)"/>; <paramref name="reason"/> names
        /// the caller for the reader.
        /// </summary>
        public static void IgnoreAwait(this Task task, string reason)
        {
            IgnoreAwait(task);
        }

        /// <summary>
        /// Lets a task run on without awaiting it, as <see cref="IgnoreAwait(Task)"/>; <paramref name="reason"/> names
        /// the caller, and the source file and line where it lets the task go, for the reader.
        /// </summary>
        public static void IgnoreAwait(this Task task, string reason, string callerFilePath, int callerLineNumber)
        {
            IgnoreAwait(task);
        }

        /// <summary>
        /// Lets a task run on without awaiting it (as <see cref="IgnoreAwait(Task)"/>; the component editor's name).
        /// </summary>
        public static void IgnoreAwait2(this Task task, string reason = null)
        {
            IgnoreAwait(task);
        }

        /// <summary>
        /// Lets a task run on without awaiting it. A task that has already faulted throws at once; a failure
        /// that comes later (other than a cancellation) is reported as an error.
        /// </summary>
        public static void IgnoreAwait(this Task task)
        {
            if (task.IsFaulted)
            {
                task.GetAwaiter().GetResult();
            }
            else if (!task.IsCompleted)
            {
                task.ContinueWith(
                    t =>
                    {
                        var exception = t.Exception?.GetBaseException();
                        if (exception != null && !(exception is OperationCanceledException))
                        {
                            Log.ReportError(2148406016u, exception, "Exception in a task that was not awaited");
                        }
                    },
                    CancellationToken.None,
                    TaskContinuationOptions.ExecuteSynchronously,
                    TaskScheduler.Default);
            }
        }

        /// <summary>
        /// Ends a task that is expected to have completed synchronously, throwing its exception if it failed.
        /// A task that is still running is reported and left to run.
        /// </summary>
        public static void AssertSynchronous(this Task task)
        {
            Log.Assert(2148406017u, task.IsCompleted, "The task was expected to complete synchronously.");
            if (task.IsCompleted)
            {
                task.GetAwaiter().GetResult();
            }
            else
            {
                task.IgnoreAwait();
            }
        }

        /// <summary>
        /// Gets the result of a task that has completed synchronously.
        /// </summary>
        /// <exception cref="InvalidOperationException">The task has not completed.</exception>
        public static T GetImmediateResult<T>(this Task<T> task)
        {
            if (!task.IsCompleted)
            {
                throw new InvalidOperationException("The task did not complete synchronously.");
            }
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Blocks the calling thread until the task completes, and returns its result (or throws its exception).
        /// </summary>
        public static T SynchronouslyWait<T>(this Task<T> task)
        {
            return task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Blocks until <paramref name="task"/> completes, rethrowing its exception.
        /// </summary>
        public static void SynchronouslyWait(this Task task)
        {
            task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Completes when <paramref name="task"/> completes (passing on its exception), or throws a <see cref="TimeoutException"/>
        /// when <paramref name="millisecondsTimeout"/> passes first (<see cref="Timeout.Infinite"/> waits without limit).
        /// (Written new: 325's protocol batch operations call it.)
        /// </summary>
        public static async Task WaitAsync(Task task, int millisecondsTimeout)
        {
            if (millisecondsTimeout != Timeout.Infinite && await Task.WhenAny(task, Task.Delay(millisecondsTimeout)).ConfigureAwait(false) != task)
            {
                throw new TimeoutException();
            }
            await task.ConfigureAwait(false);
        }

        /// <summary>
        /// Rethrows the innermost exception of <paramref name="exception"/> with its original stack trace; never returns.
        /// </summary>
        public static void UnwrapAndThrowException(this AggregateException exception)
        {
            ExceptionDispatchInfo.Capture(exception.GetBaseException()).Throw();
        }

        /// <summary>
        /// Sets the result of <paramref name="source"/> on the thread pool, so that the continuations of its
        /// task do not run on the calling thread.
        /// </summary>
        public static void ScheduleSetResult<T>(NITaskCompletionSource<T> source, T result)
        {
            Task.Factory.StartNew(() => source.TrySetResult(result), CancellationToken.None, TaskCreationOptions.None, TaskScheduler.Default);
        }

        /// <summary>
        /// Gets the dispatcher behind the current synchronization context, or null when the current
        /// context is not a dispatcher's.
        /// </summary>
        public static Dispatcher DispatcherFromSynchronizationContext()
        {
            var context = SynchronizationContext.Current;
            if (context is PrioritizedDispatcherSynchronizationContext prioritizedContext)
            {
                return prioritizedContext.Dispatcher;
            }
            return context is DispatcherSynchronizationContext ? Dispatcher.FromThread(Thread.CurrentThread) : null;
        }

        /// <summary>
        /// Lets a wait handle be awaited: the await completes when the handle is signaled.
        /// </summary>
        public static TaskAwaiter GetAwaiter(this WaitHandle handle)
        {
            var completion = new TaskCompletionSource<bool>();
            RegisteredWaitHandle registration = null;
            registration = ThreadPool.RegisterWaitForSingleObject(
                handle,
                (state, timedOut) =>
                {
                    registration?.Unregister(null);
                    completion.TrySetResult(true);
                },
                null,
                Timeout.Infinite,
                true);
            return ((Task)completion.Task).GetAwaiter();
        }
    }
}
