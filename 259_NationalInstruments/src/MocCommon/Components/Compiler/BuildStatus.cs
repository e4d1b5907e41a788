namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The status of a build.
    /// </summary>
    public enum BuildStatus
    {
        /// <summary>
        /// The build has not started.
        /// </summary>
        NotStarted = 0,
        /// <summary>
        /// The build is in progress.
        /// </summary>
        InProgress = 1,
        /// <summary>
        /// The build was canceled.
        /// </summary>
        Canceled = 2,
        /// <summary>
        /// The output is up to date.
        /// </summary>
        UpToDate = 3,
        /// <summary>
        /// The build succeeded.
        /// </summary>
        Succeeded = 4,
        /// <summary>
        /// The build failed.
        /// </summary>
        Failed = 5
    }
}
