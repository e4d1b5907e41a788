namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The reason a job is removed.
    /// </summary>
    public enum JobRemoveReason
    {
        /// <summary>
        /// The job is removed normally.
        /// </summary>
        NormalRemove = 0,
        /// <summary>
        /// The job is removed to be retried.
        /// </summary>
        RemoveForRetry = 1
    }

    /// <summary>
    /// The state of a job.
    /// </summary>
    public enum JobState
    {
        /// <summary>
        /// Not started.
        /// </summary>
        NotStarted = 0,
        /// <summary>
        /// In progress.
        /// </summary>
        InProgress = 1,
        /// <summary>
        /// Succeeded.
        /// </summary>
        Success = 2,
        /// <summary>
        /// Failed.
        /// </summary>
        Failed = 3,
        /// <summary>
        /// Error.
        /// </summary>
        Error = 4,
        /// <summary>
        /// Canceled.
        /// </summary>
        Canceled = 5
    }

    /// <summary>
    /// The icon of a job view model.
    /// </summary>
    public enum JobViewModelIcon
    {
        /// <summary>
        /// Expanded.
        /// </summary>
        Expanded = 0,
        /// <summary>
        /// Collapsed.
        /// </summary>
        Collapsed = 1
    }

    /// <summary>
    /// The state of a job view model.
    /// </summary>
    public enum JobViewModelState
    {
        /// <summary>
        /// In progress.
        /// </summary>
        InProgress = 0,
        /// <summary>
        /// Succeeded.
        /// </summary>
        Success = 1,
        /// <summary>
        /// Error.
        /// </summary>
        Error = 2,
        /// <summary>
        /// Canceled.
        /// </summary>
        Canceled = 3
    }
}
