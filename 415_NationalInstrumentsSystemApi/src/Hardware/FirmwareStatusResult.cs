namespace NationalInstruments.SystemApi.Hardware
{
    /// <summary>
    /// Provides the results for a firmware status operation
    /// </summary>
    public class FirmwareStatusResult : HardwareOperationResult
    {
        /// <summary>
        /// Constructor for <see cref="FirmwareStatusResult" />.
        /// </summary>
        /// <param name="returnCode">the integral code of the operation result</param>
        /// <param name="detailedResults">detailed string text describing the result</param>
        /// <param name="firmwareStatus">The status of the firmware upload</param>
        /// <param name="percentComplete">The percentage complete for the firmware upload</param>
        public FirmwareStatusResult(int returnCode, string detailedResults, FirmwareStatus firmwareStatus, int percentComplete) 
            : base(returnCode, detailedResults)
        {
            // Status and percentage are kept as given; nothing limits the percentage to 0 through
            // 100 or ties it to the status value.
            FirmwareStatus = firmwareStatus;
            // These properties are getter-only and can be set only in this constructor, unlike the
            // private setters on the base class.
            PercentComplete = percentComplete;
        }

        /// <summary>
        /// The status of the firmware upload.
        /// </summary>
        public FirmwareStatus FirmwareStatus { get; }
        /// <summary>
        /// The percentage of the firmware upload that is complete.
        /// </summary>
        public int PercentComplete { get; }
    }
}
