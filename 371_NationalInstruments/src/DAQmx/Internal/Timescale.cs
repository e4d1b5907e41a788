namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies a timescale.
    /// </summary>
    internal enum Timescale
    {
        /// <summary>
        /// UTC has the smaller code, below TAI. The two Use members are consecutive.
        /// </summary>
        TAI = 15988,
        UTC = 15987,
        UseHost = 16126,
        UseIODevice = 16127
    }
}
