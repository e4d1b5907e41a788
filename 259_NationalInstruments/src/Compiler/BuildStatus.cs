namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Build status for a dependency.
    /// </summary>
    public enum BuildStatus
    {
        /// <summary>
        /// The build for this dependency has not started.
        /// </summary>
        NotStarted = 0,

        /// <summary>
        /// The dependency is building currently.
        /// </summary>
        InProgress,

        /// <summary>
        /// The build for this dependency has been canceled.
        /// </summary>
        Canceled,

        /// <summary>
        /// The build status for this dependency determined it was up to date.
        /// </summary>
        UpToDate,

        /// <summary>
        /// The build for this dependency succeeded.
        /// </summary>
        Succeeded,

        /// <summary>
        /// The build for this dependency failed.
        /// </summary>
        Failed
    }
}
