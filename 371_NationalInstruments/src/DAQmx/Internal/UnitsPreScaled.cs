/*
 * Gives the units of raw values before scaling. The codes match same-named members of the narrower
 * unit enums, so those values convert between the enums by number.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the units of values before scaling.
    /// </summary>
    internal enum UnitsPreScaled
    {
        Volts = 10348,
        Amps = 10342,
        /// <summary>
        /// DegF, DegC, DegR and K take the TemperatureUnits codes 10144, 10143, 10145 and 10325.
        /// </summary>
        DegF = 10144,
        DegC = 10143,
        DegR = 10145,
        K = 10325,
        Strain = 10299,
        Ohms = 10384,
        Hertz = 10373,
        Seconds = 10364,
        Meters = 10219,
        Inches = 10379,
        Degrees = 10146,
        Radians = 10273,
        Ticks = 10304,
        RPM = 16080,
        RadiansPerSecond = 16081,
        DegreesPerSecond = 16082,
        G = 10186,
        MetersPerSecondSquared = 12470,
        InchesPerSecondSquared = 12471,
        MetersPerSecond = 15959,
        InchesPerSecond = 15960,
        /// <summary>
        /// Pa through FootPounds reuse the PressureUnits and TorqueUnits codes. For example, Pa,
        /// 10081, equals PressureUnits.Pascals.
        /// </summary>
        Pa = 10081,
        Newtons = 15875,
        Pounds = 15876,
        KilogramForce = 15877,
        Bar = 15880,
        PoundsPerSqInch = 15879,
        NewtonMeters = 15881,
        InchOunces = 15882,
        InchPounds = 15883,
        FootPounds = 15884,
        VoltsPerVolt = 15896,
        mVoltsPerVolt = 15897,
        Coulombs = 16102,
        PicoCoulombs = 16103,
        /// <summary>
        /// FromTEDS, 12516, is the same code as in VoltageUnits, ResistanceUnits and TEDSUnits.
        /// </summary>
        FromTEDS = 12516
    }
}
