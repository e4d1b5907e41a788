namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of voltage.
    /// </summary>
    internal enum VoltageUnits
    {
        /// <summary>
        /// The codes run consecutively from PicoVolts to KiloVolts. Volts matches
        /// UnitsPreScaled.Volts.
        /// </summary>
        PicoVolts = 10344,
        NanoVolts = 10345,
        MicroVolts = 10346,
        MilliVolts = 10347,
        Volts = 10348,
        KiloVolts = 10349,
        FromCustomScale = 10065,
        FromTEDS = 12516
    }
}
