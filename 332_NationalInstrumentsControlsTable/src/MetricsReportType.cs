namespace NationalInstruments.Controls.Tables
{
    /// <summary>
    /// The metrics types that are supported.
    /// </summary>
    public enum MetricsReportType
    {
        /// <summary>
        /// Report the timers.
        /// </summary>
        Timers = 0,

        /// <summary>
        /// Report the average elapsed time.
        /// </summary>
        AverageElapsedTime = 1,
    }
}
