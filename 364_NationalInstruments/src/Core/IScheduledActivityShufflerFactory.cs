namespace NationalInstruments.Core
{
    /// <summary>
    /// Creates the shuffler of a scheduled activity manager (exported by a diagnostic part that shuffles activities).
    /// </summary>
    public interface IScheduledActivityShufflerFactory
    {
        /// <summary>
        /// Creates a shuffler for the activities of a manager.
        /// </summary>
        IScheduledActivityShuffler CreateScheduledActivityShuffler(ScheduledActivityManager scheduledActivityManager);
    }
}
