using System;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Core
{
    /// <summary>
    /// Internal contract that pairs an activity's Task with the three ways it can finish:
    /// SetComplete, SetCanceled, or SetException with the thrown exception.
    /// </summary>
    internal interface IActivityTaskSource
    {
        /// <summary>
        /// The task which represents the work related to this activity.
        /// </summary>
        Task Task { get; }
        
        /// <summary>
        /// Notify that the task has completed execution.
        /// </summary>
        void SetComplete();

        /// <summary>
        /// Notify that the task was cancelled.
        /// </summary>
        void SetCanceled();

        /// <summary>
        /// Notify that the task encountered an unhandled exception.
        /// </summary>
        /// <param name="exception">The exception that was thrown</param>
        void SetException(Exception exception);
    }
}
