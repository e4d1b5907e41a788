namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// Defines certain supported defined units
    /// Note that MilliVolts and MilliVoltsPerVolt do not
    /// follow the normal definition of MilliVolts; they
    /// are scales where a single Milli is used to represent
    /// the value (i.e. 1 is actually 0.001 MilliVolts)
    /// </summary>
    public enum Units
    {
        /// <summary>
        /// Default
        /// </summary>
        None,
        /// <summary>
        /// Members take implicit values counting up from None = 0, so Volts is 1 and Amps is 6.
        /// Inserting or reordering a member renumbers every later one and changes any stored or
        /// cast integer value.
        /// </summary>
        Volts,
        VoltsPeakToPeak,
        VoltsSquared,
        VoltsOverVolts,
        VoltsDb,
        Amps,
        AmpsPeakToPeak,
        Seconds,
        Ohms,
        Hertz,
        RevolutionsPerMinute,
        Percent,
        Pixels,
        Samples,
        Frames,
        Divisions,
        Bits,
        HertzPerDiv,
        DegreesCelsius,
        DegreesFahrenheit,
        DegreesRankine,
        Kelvin,
        OunceInch,
        PoundInch,
        PoundFoot,
        Pounds,
        PoundsPerSquareInch,
        NewtonMeter,
        Newtons,
        KilogramForce,
        Pascals,
        Atmospheres,
        Bar,
        Gravity,
        MetersPerSecondSquared,
        MetersPerSecond,
        Meters,
        Microns,
        InchesPerSecondSquared,
        InchesPerSecond,
        Inches,
        Mils,
        Strain,
        MilliVolts,
        MilliVoltsPerVolt,
        Coulombs,
        PicoCoulombs,
        FromCustomScale,
        MilliMetersPerSecond,
        MilliMeters,
        Db,
        Dbm,
        DbmPerHertz,
        Watts,
        PowerLineCycles,

        /// <summary>
        /// Angle degrees
        /// </summary>
        AngleDegrees,

        Radians,
        RadiansPerSecond,
        DegreesPerSecond,
        Ticks,
        Farad,
        Henry,
        Bytes,
        Dbc,
        Ppm,
        PercentCP,
        Slots,
        Ng,
        DbmV,
        DbuV,
        DbV,
        DbW,
        /// <summary>
        /// New members appended after Times keep every existing value unchanged.
        /// </summary>
        Times
    }
}
