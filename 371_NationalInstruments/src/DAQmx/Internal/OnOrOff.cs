namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies on or off.
    /// </summary>
    internal enum OnOrOff
    {
        /// <summary>
        /// Off shares its code with LoggingMode.Off, and On is two above it. Neither value is zero,
        /// so default(OnOrOff) is neither On nor Off.
        /// </summary>
        On = 10233,
        Off = 10231
    }
}
