using System.Windows.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Converts between the dispatcher tiers of <see cref="AsyncTaskPriority"/> and WPF's <see cref="DispatcherPriority"/>,
    /// as <see cref="PlatformDispatcher.MapPriorityToDispatcherPriority"/> maps them.
    /// </summary>
    public static class DispatcherPriorityConversions
    {
        /// <summary>
        /// Gets the dispatcher priority of a task priority.
        /// </summary>
        public static DispatcherPriority ToDispatcherPriority(this AsyncTaskPriority priority)
        {
            return PlatformDispatcher.MapPriorityToDispatcherPriority(priority);
        }

        /// <summary>
        /// Gets the dispatcher priority of the current priority of a token.
        /// </summary>
        public static DispatcherPriority ToDispatcherPriority(this AsyncTaskPriorityToken priority)
        {
            return priority.Priority.ToDispatcherPriority();
        }

        /// <summary>
        /// Gets the task priority of a dispatcher priority; Inactive and Invalid give the lowest.
        /// </summary>
        public static AsyncTaskPriority ToAsyncTaskPriority(this DispatcherPriority priority)
        {
            switch (priority)
            {
                case DispatcherPriority.Send:
                    return AsyncTaskPriority.Priority9;
                case DispatcherPriority.Normal:
                    return AsyncTaskPriority.Priority8;
                case DispatcherPriority.DataBind:
                    return AsyncTaskPriority.Priority7;
                case DispatcherPriority.Render:
                    return AsyncTaskPriority.Priority6;
                case DispatcherPriority.Loaded:
                    return AsyncTaskPriority.Priority5;
                case DispatcherPriority.Input:
                    return AsyncTaskPriority.Priority4;
                case DispatcherPriority.Background:
                    return AsyncTaskPriority.Priority3;
                case DispatcherPriority.ContextIdle:
                    return AsyncTaskPriority.Priority2;
                case DispatcherPriority.ApplicationIdle:
                    return AsyncTaskPriority.Priority1;
                default:
                    return AsyncTaskPriority.Priority0;
            }
        }
    }
}
