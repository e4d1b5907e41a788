namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Availability of a debuggable item.
    /// </summary>
    public enum DebuggableAvailabilityStatus
    {
        /// <summary>
        /// The item was never created.
        /// </summary>
        NeverCreated = 0,
        /// <summary>
        /// The item is available.
        /// </summary>
        Available = 1,
        /// <summary>
        /// The item is no longer available.
        /// </summary>
        NoLongerAvailable = 2,
    }
}
