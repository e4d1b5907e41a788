namespace NationalInstruments.MocCommon.Components.BuildQueue.ViewModel
{
    /// <summary>
    /// Defines the set of states for the build queue view model.
    /// </summary>
    public enum JobViewModelState
    {
        /// <summary>
        /// The job is in progress.
        /// </summary>
        InProgress,

        /// <summary>
        /// The job passed.
        /// </summary>
        Success,

        /// <summary>
        /// The job has errors.
        /// </summary>
        Error,

        /// <summary>
        /// The job has been canceled.
        /// </summary>
        Canceled
    }
}
