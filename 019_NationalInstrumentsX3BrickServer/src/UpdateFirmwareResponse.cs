namespace NationalInstruments.X3.BrickServerShared
{
    /// <summary>
    /// This response is streamed to the client during a firmware 
    /// update to signal its progress as the part progresses.
    /// </summary>
    public class UpdateFirmwareResponse : BrickServerResponse
    {
        /// <summary>
        /// The amount of bytes that have been transfered. Stops
        /// updating after Done is set.
        /// </summary>
        public int BytesSoFar { get; set; }
        /// <summary>
        /// The total number of bytes that need to be transfered to complete the
        /// update. This doesn't always exactly match the size of any files as they
        /// will contain some padding.
        /// </summary>
        public int BytesTotal { get; set; }
        /// <summary>
        /// Informational message.
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// True if there are problems with the update. 
        /// </summary>
        /// <example>
        /// These should be accompanied by the specific problem in the
        /// Message string.
        /// </example>
        public bool Problems { get; set; }
        /// <summary>
        /// Set to true once the update has completed, or has stopped due to ocurrence
        /// of a condition specified by Problems or Aborted.
        /// </summary>
        public bool Done { get; set; }
        /// <summary>
        /// Set true if the update was aborted due to receipt of UpdateFirmwareRequest
        /// with Abort set.
        /// </summary>
        public bool Aborted { get; set; }
    }
}
