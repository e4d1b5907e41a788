using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Queues work on a WPF dispatcher; the work runs only if its validity check still passes when its turn comes.
    /// </summary>
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Queues <paramref name="action"/> at <paramref name="priority"/> without waiting for it.
        /// </summary>
        public static void BeginInvoke(Dispatcher dispatcher, DispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, string description)
        {
            dispatcher.BeginInvoke(priority, new Action(() => RunIfValid(isValid, action))).IgnoreAwait();
        }

        /// <summary>
        /// Queues <paramref name="action"/> at the dispatcher priority of <paramref name="priority"/> (as
        /// <see cref="DispatcherPriorityConversions.ToDispatcherPriority"/> maps it) without waiting for it; it runs only if
        /// <paramref name="isValid"/> still passes then (the data item editor posts its finds so).
        /// </summary>
        public static void BeginInvoke(this Dispatcher dispatcher, AsyncTaskPriority priority, CheckAsyncOperationValid isValid, Action action)
        {
            BeginInvoke(dispatcher, priority.ToDispatcherPriority(), isValid, action, null);
        }

        /// <summary>
        /// As the overload above, with a <paramref name="description"/> of the queued work.
        /// </summary>
        public static void BeginInvoke(this Dispatcher dispatcher, AsyncTaskPriority priority, CheckAsyncOperationValid isValid, Action action, string description)
        {
            BeginInvoke(dispatcher, priority.ToDispatcherPriority(), isValid, action, description);
        }

        /// <summary>
        /// Runs <paramref name="action"/> on the dispatcher's thread at <paramref name="priority"/> and waits for it.
        /// </summary>
        public static void Invoke(Dispatcher dispatcher, DispatcherPriority priority, CheckAsyncOperationValid isValid, Action action, string description)
        {
            dispatcher.Invoke(() => RunIfValid(isValid, action), priority);
        }

        /// <summary>
        /// Calls <paramref name="method"/> on the dispatcher's thread and returns its result, or null when the
        /// operation is no longer valid.
        /// </summary>
        public static object Invoke(Dispatcher dispatcher, CheckAsyncOperationValid isValid, Delegate method, params object[] args)
        {
            return dispatcher.Invoke(() => isValid() ? method.DynamicInvoke(args) : null);
        }

        /// <summary>
        /// Queues <paramref name="action"/> at <paramref name="priority"/>; the task completes when it has run.
        /// </summary>
        public static Task InvokeAsync(Dispatcher dispatcher, DispatcherPriority priority, CheckAsyncOperationValid isValid, Action action,
            CancellationToken cancellationToken, string description)
        {
            return dispatcher.InvokeAsync(() => RunIfValid(isValid, action), priority, cancellationToken).Task;
        }

        /// <summary>
        /// Queues <paramref name="func"/> at <paramref name="priority"/>; the task completes with its result, or with
        /// the default value when the operation is no longer valid.
        /// </summary>
        public static Task<T> InvokeAsync<T>(Dispatcher dispatcher, DispatcherPriority priority, CheckAsyncOperationValid isValid, Func<T> func,
            CancellationToken cancellationToken, string description)
        {
            return dispatcher.InvokeAsync(() => isValid() ? func() : default(T), priority, cancellationToken).Task;
        }

        /// <summary>
        /// Runs <paramref name="action"/> now when called on the dispatcher's thread; else runs it there at
        /// <paramref name="priority"/> and waits for it.
        /// </summary>
        public static void InvokeIfNecessary(this Dispatcher dispatcher, DispatcherPriority priority, Action action, string description)
        {
            if (dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                Invoke(dispatcher, priority, PlatformDispatcher.AsyncOperationAlwaysValid, action, description);
            }
        }

        /// <summary>
        /// Lets a queued dispatcher operation run on without awaiting it; a failure is reported as an error.
        /// </summary>
        public static void IgnoreAwait(this DispatcherOperation operation)
        {
            operation.Task.IgnoreAwait();
        }

        private static void RunIfValid(CheckAsyncOperationValid isValid, Action action)
        {
            if (isValid())
            {
                action();
            }
        }
    }
}
