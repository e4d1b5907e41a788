namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the state of a counter output when the watchdog timer expires.
    /// </summary>
    internal enum WatchdogCOExpirState
    {
        /// <summary>
        /// The codes are the same as Level.Low, Level.High and Level.NoChange.
        /// </summary>
        Low = 10214,
        High = 10192,
        NoChange = 10160
    }
}
