namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Size of the logged message in terms of bytes transmitted and stored at the receivers.
    /// Optional hint to tell logger whether the bandwidth usage is expected to be small, medium, or large
    /// for better logger diagnostic output.
    /// </summary>
    public enum LogMessageSize
    {
        /// <summary>
        /// 256 bytes or less.
        /// </summary>
        Small,
        /// <summary>
        /// Greater than 256 bytes but less than or equal to one kilobyte (1024).
        /// </summary>
        Medium,
        /// <summary>
        /// Greater than 1024 bytes.
        /// </summary>
        Large
    }
}
