using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides data for a change of a task's priority.
    /// </summary>
    public class TaskPriorityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TaskPriorityChangedEventArgs"/> class.
        /// </summary>
        /// <param name="oldPriority">The <see cref="AsyncTaskPriority"/> the task's priority is now changing from.</param>
        /// <param name="newPriority">The <see cref="AsyncTaskPriority"/> the task's priority is changing to.</param>
        public TaskPriorityChangedEventArgs(AsyncTaskPriority oldPriority, AsyncTaskPriority newPriority)
        {
            // Both values are set only here, and the private setters keep them fixed for handlers.
            OldPriority = oldPriority;
            NewPriority = newPriority;
        }

        /// <summary>
        /// Gets the <see cref="AsyncTaskPriority"/> the task's priority is now changing from.
        /// </summary>
        public AsyncTaskPriority OldPriority { get; private set; }

        /// <summary>
        /// Gets the <see cref="AsyncTaskPriority"/> the task's priority is changing to.
        /// </summary>
        public AsyncTaskPriority NewPriority { get; private set; }
    }
}
