namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// Provides the results for a particular hardware operation call
    /// </summary>
    public class HardwareOperationResult
    {
        /// <summary>
        /// Constructor for <see cref="HardwareOperationResult" />.
        /// </summary>
        /// <param name="returnCode">the integral code of the operation result</param>
        /// <param name="detailedResults">detailed string text describing the result</param>
        public HardwareOperationResult(int returnCode, string detailedResults)
        {
            // The code and text are stored exactly as given, with no range or null check, so a
            // null or empty detail string passes through unchanged.
            ReturnCode = returnCode;
            DetailedResults = detailedResults;
        }

        /// <summary>
        /// The return code for the operation
        /// </summary>
        public int ReturnCode { get; private set; }

        /// <summary>
        /// The detailed results from the operation.
        /// </summary>
        public string DetailedResults { get; private set; }
    }
}
