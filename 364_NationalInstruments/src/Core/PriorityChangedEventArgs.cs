using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Supplies arguments for events that occur when the PriorityChanged property of an 
    /// implementation changes.
    /// </summary>
    public class PriorityChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the PriorityChangedEventArgs class.
        /// </summary>
        /// <param name="oldPriority">The old, unchanging priority of the implementation.</param>
        /// <param name="newPriority">The new, unchanging priority of the implementation.</param>
        public PriorityChangedEventArgs(AsyncTaskPriority oldPriority, AsyncTaskPriority newPriority)
        {
            OldPriority = oldPriority;
            NewPriority = newPriority;
        }

        /// <summary>
        /// Gets the old, unchanging priority of the implementation.
        /// </summary>
        public AsyncTaskPriority OldPriority { get; }

        /// <summary>
        /// Gets the new, unchanging priority of the implementation.
        /// </summary>
        public AsyncTaskPriority NewPriority { get; }
    }
}
