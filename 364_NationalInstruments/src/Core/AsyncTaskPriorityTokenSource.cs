using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Shared mutable priority that can only go up, with listeners told whenever it rises.
    /// </summary>
    public sealed class AsyncTaskPriorityTokenSource
    {
        public AsyncTaskPriorityTokenSource(AsyncTaskPriority priority)
            : this(priority, AsyncTaskPriority.Priority0)
        {
        }

        public AsyncTaskPriorityTokenSource(AsyncTaskPriority priority, AsyncTaskPriorityToken token)
        {
            // Starts at the higher of the two priorities, taking the token's effective priority,
            // including its source.
            _priority = AsyncTaskPriorityHelpers.MaxPriority((AsyncTaskPriorityToken)priority, token).Priority;
        }

        private AsyncTaskPriority _priority;

        /// <summary>
        /// Raised when the value of the Priority changes.
        /// </summary>
        private event EventHandler<EventArgs> _priorityChanged;

        /// <summary>
        /// Getter always returns null and the setter discards the value.
        /// </summary>
        public object DebugOwner
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets or sets the explicit Priority.
        /// </summary>
        internal AsyncTaskPriority ExplicitPriority
        {
            get { return _priority; }
            // Lower values are ignored, so this setter can raise the priority but never lower it.
            set
            {
                if (_priority != value)
                {
                    // Read before the lock, so two racing raises can each see the same old value.
                    // The event may then fire twice, or fire for a value that another thread has
                    // already exceeded.
                    var oldPriority = Priority;

                    lock (this)
                    {
                        // setter enforces the highest Priority is retained.
                        if (value > _priority)
                        {
                            _priority = value;
                        }
                    }

                    if (value > oldPriority)
                    {
                        OnPriorityChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Changes the value of the Priority to the new Priority if the new Priority is
        /// higher than the current Priority.
        /// </summary>
        /// <param name="newPriority">The value to set the Priority to.</param>
        public void ElevatePriority(AsyncTaskPriority newPriority)
        {
            // Unlocked pre-check to avoid taking the lock. It is repeated under the lock because
            // another thread may raise the priority in between.
            if (newPriority > _priority)
            {
                var oldPriority = Priority;

                lock (this)
                {
                    // setter enforces the highest Priority is retained.
                    if (newPriority > _priority)
                    {
                        _priority = newPriority;
                    }
                }

                if (newPriority > oldPriority)
                {
                    OnPriorityChanged();
                }
            }
        }

        /// <summary>
        /// Raised when the value of the Priority changes.
        /// </summary>
        public event EventHandler<EventArgs> PriorityChanged
        {
            add
            {
                lock (this)
                {
                    _priorityChanged += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _priorityChanged -= value;
                }
            }
        }

        /// <summary>
        /// Gets the Priority associated with the token.
        /// </summary>
        public AsyncTaskPriority Priority
        {
            get
            {
                return _priority;
            }
        }

        /// <summary>
        /// Raises the PriorityChanged event.
        /// </summary>
        private void OnPriorityChanged()
        {
            // Copied to a local so that a concurrent unsubscribe cannot null the delegate between
            // the check and the call. Handlers run on the thread that raised the priority, outside
            // the lock.
            var e = _priorityChanged;
            if (e != null)
            {
                e(this, EventArgs.Empty);
            }
        }
    }
}
