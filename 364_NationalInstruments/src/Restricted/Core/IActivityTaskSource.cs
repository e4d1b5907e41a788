using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// A source of a task that tracks an activity.
    /// </summary>
    internal interface IActivityTaskSource
    {
        /// <summary>
        /// Gets the task.
        /// </summary>
        Task Task { get; }

        /// <summary>
        /// Marks the task as complete.
        /// </summary>
        void SetComplete();

        /// <summary>
        /// Marks the task as canceled.
        /// </summary>
        void SetCanceled();

        /// <summary>
        /// Marks the task as faulted.
        /// </summary>
        void SetException(Exception exception);
    }
}
