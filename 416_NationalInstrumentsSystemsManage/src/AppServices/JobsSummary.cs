namespace NationalInstruments.SystemsManagementService.WebApi.AppServices
{
    /// <summary>
    /// A summary of the number of jobs in each state.
    /// </summary>
    public class JobsSummary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="JobsSummary"/> class.
        /// </summary>
        /// <param name="activeCount">The active jobs count.</param>
        /// <param name="failedCount">The failed jobs count.</param>
        /// <param name="succeededCount">The succeeded jobs count.</param>
        public JobsSummary(long activeCount, long failedCount, long succeededCount)
        {
            // Counts are stored as given; zeros are used when the caller has no authorized
            // minions.
            ActiveCount = activeCount;
            FailedCount = failedCount;
            SucceededCount = succeededCount;
        }

        /// <summary>
        /// Gets the number of pending and running jobs.
        /// </summary>
        public long ActiveCount { get; }

        /// <summary>
        /// Gets the number of failed jobs.
        /// </summary>
        public long FailedCount { get; }

        /// <summary>
        /// Gets the number of succeeded jobs.
        /// </summary>
        public long SucceededCount { get; }
    }
}
