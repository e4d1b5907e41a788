namespace NationalInstruments.Core
{
    /// <summary>
    /// Decides when scheduled activities are deferred.
    /// </summary>
    public interface IActivityDeferralManager
    {
        /// <summary>
        /// Begins deferring the activities of every manager other than <paramref name="manager"/>; disposing the result ends it.
        /// </summary>
        System.IDisposable BeginDeferOtherManagers(ScheduledActivityManager manager);

        /// <summary>
        /// Defers an activity of a manager if that manager's activities are deferred; returns whether it was deferred.
        /// </summary>
        bool DeferActivity(ScheduledActivityManager manager, ScheduledActivity activity);
    }
}
