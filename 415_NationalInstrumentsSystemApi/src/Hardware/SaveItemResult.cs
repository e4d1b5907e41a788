namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// Provides the results for a save item operation call.
    /// </summary>
    public class SaveItemResult : HardwareOperationResult
    {
        /// <summary>
        /// Constructor for <see cref="SaveItemResult" />. 
        /// </summary>
        /// <param name="returnCode">the integral code of the operation result</param>
        /// <param name="detailedResults">detailed string text describing the result</param>
        /// <param name="requiresRestart">
        /// indicates if an operating system restart is required 
        /// after committing the save operation
        /// </param>
        public SaveItemResult(int returnCode, string detailedResults, bool requiresRestart)
            : base(returnCode, detailedResults)
        {
            // The restart flag is independent of the return code; it is stored as passed even when
            // the code reports a failure.
            RequiresRestart = requiresRestart;
        }

        /// <summary>
        /// indicates if an operating system restart is required 
        /// after committing the save operation
        /// </summary>
        public bool RequiresRestart { get; private set; }
    }
}
