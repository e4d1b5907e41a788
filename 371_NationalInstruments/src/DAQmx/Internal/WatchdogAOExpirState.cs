namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the state of an analog output when the watchdog timer expires.
    /// </summary>
    internal enum WatchdogAOExpirState
    {
        /// <summary>
        /// Voltage and Current reuse the usage codes. NoChange is the shared code.
        /// </summary>
        Voltage = 10322,
        Current = 10134,
        NoChange = 10160
    }
}
