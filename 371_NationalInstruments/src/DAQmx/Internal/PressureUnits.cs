namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units in which to send the custom scale.
    /// </summary>
    internal enum PressureUnits
    {
        /// <summary>
        /// Pa
        /// </summary>
        Pascals = 10081,

        /// <summary>
        /// psi
        /// </summary>
        PoundsPerSqInch = 15879,

        /// <summary>
        /// bar
        /// </summary>
        Bar = 15880,

        /// <summary>
        /// Specifies the device uses a custom scale.
        /// </summary>
        FromCustomScale = 10065
    }
}
