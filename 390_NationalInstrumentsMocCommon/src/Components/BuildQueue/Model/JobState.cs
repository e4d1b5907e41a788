namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Defines the states of a build queue job.
    /// </summary>
    public enum JobState
    {
        /// <summary>
        /// The job has been created but the work has not yet begun.
        /// </summary>
        NotStarted = 0,

        /// <summary>
        /// The job is currently executing.
        /// </summary>
        InProgress = 1,

        /// <summary>
        /// The job executed normally. It could have warnings/Errors (but these will never be fatal ones).
        /// </summary>
        Success = 2,

        /// <summary>
        /// A fatal error occurred. The job did not complete successfully.
        /// </summary>
        Failed = 3,

        /// <summary>
        /// Something at the internal technical level critically failed. If this is ever displayed,
        /// the calling piece of code should log the actual error. This is more severe than Failed.
        /// </summary>
        Error = 4,

        /// <summary>
        /// The user clicked the Cancel button.
        /// </summary>
        Canceled = 5
    }
}
