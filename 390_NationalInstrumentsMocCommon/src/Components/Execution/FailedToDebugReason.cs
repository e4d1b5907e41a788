namespace NationalInstruments.MocCommon.Components.Execution
{
    /// <summary>
    /// The reasons why debugging an application failed.
    /// </summary>
    public enum FailedToDebugReason
    {
        /// <summary>
        /// No specific reason is known.
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// A debugger is already attached.
        /// </summary>
        AlreadyAttached = 1,

        /// <summary>
        /// The application failed to load.
        /// </summary>
        ApplicationFailedToLoad = 2,

        /// <summary>
        /// The application was not found.
        /// </summary>
        ApplicationNotFound = 3
    }
}
