namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Lists the possible task states for a task.
    /// </summary>
    internal enum InternalTaskState
    {
        /// <summary>
        /// The task has not been verified.
        /// </summary>
        NotVerified,

        /// <summary>
        /// The task has been verified.
        /// </summary>
        Verified,

        /// <summary>
        /// The task has been reserved.
        /// </summary>
        Reserved,

        /// <summary>
        /// The task has been committed.
        /// </summary>
        Committed,

        /// <summary>
        /// The task is running.
        /// </summary>
        Running,
    }
}
