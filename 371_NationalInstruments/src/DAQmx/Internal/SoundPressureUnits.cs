namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of sound pressure.
    /// </summary>
    internal enum SoundPressureUnits
    {
        /// <summary>
        /// Pa shares its code with PressureUnits.Pascals and UnitsPreScaled.Pa. FromCustomScale is
        /// the same code in every units enum.
        /// </summary>
        Pa = 10081,
        FromCustomScale = 10065
    }
}
