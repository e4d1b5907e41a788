using System;
using System.Threading;
using System.Threading.Tasks;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// A wrapper for a TaskCompletionSource adding error utilities for common SystemsManagement errors.
    /// </summary>
    /// <typeparam name="T">The type of result the TaskCompletionSource will have when complete</typeparam>
    internal class TaskContext<T> : ITaskExceptionSetter
    {
        /// <summary>
        /// Completions are posted through this scheduler, so continuations of the returned task run
        /// in its context rather than on the caller's thread.
        /// </summary>
        private readonly TaskScheduler _taskScheduler;

        /// <summary>
        /// Create a new TaskContext
        /// </summary>
        /// <param name="taskScheduler">The task schedular to use for completing tasks.</param>
        public TaskContext(TaskScheduler taskScheduler)
        {
            this._taskScheduler = taskScheduler;
            this.TaskCompletionSource = new TaskCompletionSource<T>();
        }

        /// <summary>
        /// The task completion source that was contructed with this context.
        /// </summary>
        public TaskCompletionSource<T> TaskCompletionSource { get; private set; }

        /// <summary>
        /// This method will set an exception on the task completion source if the error
        /// message is a Fatal SystemsManagement Error.
        /// </summary>
        /// <param name="statusCode">The status code to check and pass on.</param>
        /// <returns>true if it was a fatal error</returns>
        public bool SetExceptionIfFatal(int statusCode)
        {
            if (Utilities.IsFatal(statusCode))
            {
                // Only negative codes get here, so the cast always produces an error value and
                // never a warning or success value.
                SetException(new SystemsManagementException((ErrorCode)statusCode));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Set the task exception to the given exception value.
        /// </summary>
        /// <param name="exception">The exception</param>
        public void SetException(Exception exception)
        {
            // TrySetException is used so a task that has already completed keeps its first outcome
            // instead of throwing.
            StartTask(()
                => TaskCompletionSource.TrySetException(exception));
        }

        /// <summary>
        /// Set the result of the task context.
        /// </summary>
        /// <param name="result">The result</param>
        public void SetResult(T result)
        {
            // Completion is queued on the scheduler, so the result is not visible yet when this
            // method returns.
            StartTask(()
                => TaskCompletionSource.TrySetResult(result));
        }

        /// <summary>
        /// This method will signal that the task context owner has been disposed before completing the task.
        /// </summary>
        public void SetOwnerDisposedException()
        {
            // This completes the task directly, not through the scheduler, so it still works when
            // the scheduler can no longer run work.
            TaskCompletionSource.TrySetException(new ObjectDisposedException("SystemsManager"));
        }

        private void StartTask(Action taskAction)
        {
            Task.Factory.StartNew(taskAction, CancellationToken.None, TaskCreationOptions.None, _taskScheduler);
        }
    }
}
