namespace NationalInstruments.Core
{
    /// <summary>
    /// Reorders queued activities (used to shake out ordering assumptions).
    /// </summary>
    public interface IScheduledActivityShuffler : System.IDisposable
    {
        /// <summary>
        /// Gets the manager whose activities are shuffled.
        /// </summary>
        ScheduledActivityManager ScheduledActivityManager { get; }

        /// <summary>
        /// Takes an activity in, to be pushed to its queue in shuffled order.
        /// </summary>
        void Enqueue(ScheduledActivity activity);
    }
}
