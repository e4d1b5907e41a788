namespace NationalInstruments.Core
{
    /// <summary>
    /// Helper methods for Async priorities
    /// </summary>
    public static class AsyncTaskPriorityHelpers
    {
        /// <summary>
        /// Gets the worker normal or inherited priority.
        /// </summary>
        public static AsyncTaskPriorityToken WorkerNormalOrInheritedPriority => MaxPriorityOrCurrentBackgroundThread(AsyncTaskPriority.Priority2);

        /// <summary>
        /// Gets the user initiated or inherited priority.
        /// </summary>
        public static AsyncTaskPriorityToken UserInitiatedOrInheritedPriority => MaxPriorityOrCurrentBackgroundThread(AsyncTaskPriority.Priority3);

        /// <summary>
        /// Gets the max priority or current background thread.
        /// </summary>
        /// <param name="priority">The priority.</param>
        public static AsyncTaskPriorityToken MaxPriorityOrCurrentBackgroundThread(AsyncTaskPriorityToken priority) => MaxPriority(PrioritizedTaskSchedulerManager.CurrentBackgroundThreadAsyncPriority, priority);

        /// <summary>
        /// The higher of <paramref name="priority"/> and the priority of the current background thread (the common
        /// model's project optimizer opens envoys at it).
        /// </summary>
        public static AsyncTaskPriorityToken MaxPriorityOrCurrentBackgroundThread(this AsyncTaskPriority priority) => MaxPriorityOrCurrentBackgroundThread(new AsyncTaskPriorityToken(priority));

        /// <summary>
        /// Max priority of the 2
        /// </summary>
        public static AsyncTaskPriority MaxPriority(AsyncTaskPriority priority1, AsyncTaskPriority priority2) => MaxPriority(priority1, priority2, false);

        /// <summary>
        /// Max priority of the 2
        /// </summary>
        public static AsyncTaskPriorityToken MaxPriority(AsyncTaskPriorityToken priority1, AsyncTaskPriority priority2) => new AsyncTaskPriorityToken(priority2, priority1);

        /// <summary>
        /// Max priority of the 2
        /// </summary>
        public static AsyncTaskPriorityToken MaxPriority(AsyncTaskPriorityToken priority1, AsyncTaskPriorityToken priority2) => MaxPriority(AsyncTaskPriority.Priority0, priority1, priority2);

        /// <summary>
        /// Max priority of the 3
        /// </summary>
        public static AsyncTaskPriorityToken MaxPriority(AsyncTaskPriority priority, AsyncTaskPriorityToken priority1, AsyncTaskPriorityToken priority2) {
            // Tokens from two different sources, or any token already aggregated, cannot be merged
            // into one explicit priority, so they are wrapped in an aggregate that keeps all
            // inputs.
            var source1 = priority1.Source;
            var source2 = priority2.Source;
            var aggregateToken1 = priority1.AggregateSource;
            var aggregateToken2 = priority2.AggregateSource;
            if (aggregateToken1 != null || aggregateToken2 != null) return new AsyncTaskPriorityToken(new AggregateAsyncTaskPriorityToken(priority, priority1, priority2));
            if (source1!=null && source2!=null && !ReferenceEquals(source1,source2)) return new AsyncTaskPriorityToken(new AggregateAsyncTaskPriorityToken(priority, priority1, priority2));
            // At most one distinct source remains here, so either one, or null if both are null,
            // is carried into the new token.
            var source = source1??source2;
            // Example: explicit Priority1 and Priority3 with base Priority0 give Priority3.
            return new AsyncTaskPriorityToken(MaxPriority(priority, MaxPriority(priority1.ExplicitPriority, priority2.ExplicitPriority)), source);
        }

        /// <summary>
        /// Max priority of the 2
        /// </summary>
        public static AsyncTaskPriority MaxPriority(AsyncTaskPriority priority1, AsyncTaskPriority priority2, bool checkThread) {
            // Ties and equal inputs keep priority2; ordering relies on the enum comparison, higher
            // value meaning higher priority.
            var priority = priority2;
            if (priority1 > priority2) priority = priority1;
            // With checkThread, the current background thread's priority can only raise the
            // result, never lower it.
            if (checkThread) {
                var current = PrioritizedTaskSchedulerManager.CurrentBackgroundThreadAsyncPriority;
                if (current.Priority>priority) priority = current.Priority;
            }
            return priority;
        }
    }
}
