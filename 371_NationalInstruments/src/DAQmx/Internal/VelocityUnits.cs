namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of velocity.
    /// </summary>
    internal enum VelocityUnits
    {
        /// <summary>
        /// MetersPerSecond and InchesPerSecond match UnitsPreScaled. The others use a later range.
        /// </summary>
        MetersPerSecond = 15959,
        KilometersPerHour = 16007,
        InchesPerSecond = 15960,
        FeetPerSecond = 16008,
        MilesPerHour = 16009,
        Knots = 16010,
        FromCustomScale = 10065
    }
}
