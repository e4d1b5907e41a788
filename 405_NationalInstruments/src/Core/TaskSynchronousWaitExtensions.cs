using System;
using System.Threading.Tasks;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Waiting for a task where the caller can't go on without its result. Written new (declared in no part): 351's web
    /// server helpers load a component this way to read its output directory.
    /// </summary>
    public static class TaskSynchronousWaitExtensions
    {
        /// <summary>
        /// Blocks until the task ends.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns>True when the task ran to completion (its result can be read); false when it failed or was canceled.</returns>
        public static bool TrySynchronouslyWait(this Task task)
        {
            try
            {
                task.Wait();
            }
            catch (AggregateException)
            {
            }
            return task.Status == TaskStatus.RanToCompletion;
        }
    }
}
