using NationalInstruments.Enums;
using NationalInstruments.Localization.Enums;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// There are 3 distinct "groups" of Units
    /// 
    /// Root Unit - All Root Units have names (Volts, Seconds, Ohms, etc.)
    ///     and are numbered sequentially within the bits covered by BaseMask.
    ///     They have zero in the bits used by the Scale modifiers.
    /// 
    /// Scale - These supply preset metric (SI) scale modifiers
    ///     as single bits above the BaseMask.
    /// 
    /// Composed Units - A Root Unit combined with a Scale modifier,
    ///     for example KiloVolts = Kilo | Volts.
    /// </summary>
    [LocalizableEnum(typeof(MeasurementValueFormatterResources))]
    public enum Unit
    {
        /// <summary>
        /// NoUnit specified
        /// </summary>
        None = 0,

        #region Root Units

        /// <summary>
        /// Voltage measured in units of Volts.
        ///</summary>
        Volts = 1,

        /// <summary>
        /// Anything not in the table--truly custom units types/scaling
        /// For these cases you must fix up *all* the unit members
        /// before use
        /// </summary>
        Custom,

        /// <summary>
        /// The distance from the minimum amplitude of a waveform to the
        /// maximum amplitude.
        /// </summary>
        VoltsPeakToPeak,

        /// <summary>
        /// Squared Voltage.
        /// </summary>
        VoltsSquared,

        /// <summary>
        /// Ratio of two voltages, sometimes expressed in percentage.
        /// </summary>
        VoltsOverVolts,

        /// <summary>
        /// Decibels of voltage.
        /// </summary>
        VoltsDb,

        /// <summary>
        /// Current measured in units of Amps.
        /// </summary>
        Amps,

        /// <summary>
        /// The distance from the minimum amplitude of a waveform to the
        /// maximum amplitude.
        /// </summary>
        AmpsPeakToPeak,

        /// <summary>
        /// Seconds measure.
        /// </summary>
        Seconds,

        /// <summary>
        /// Resistance, which is Voltage/current.
        /// </summary>
        Ohms,

        /// <summary>
        /// The base frequency measure.
        /// </summary>
        Hertz,
        /// <summary>
        /// Hours and every later root unit up to Minutes take implicit values, each one above the
        /// member before it, so Hours is 12. Inserting or reordering a root unit shifts the value
        /// of every later member and of every composed unit built on them. Root values must stay
        /// within BaseMask, below 0x1000000, or they would overlap the scale bits.
        /// </summary>
        Hours,
        RevolutionsPerMinute,
        Percent,
        Pixels,
        Samples,
        Frames,
        Divisions,
        Bits,
        HertzPerDiv,

        /// <summary>
        /// Temperature in Degrees Celsius.
        /// </summary>
        DegreesCelsius,

        /// <summary>
        /// Temperature in Degrees Fahrenheit.
        /// </summary>
        DegreesFahrenheit,

        /// <summary>
        /// Temperature in Degrees Rankine.
        /// </summary>
        DegreesRankine,

        /// <summary>
        /// Temperature in Kelvin.
        /// </summary>
        Kelvin,

        /// <summary>
        /// Unit of torque. One OunceInch is 1 ounce of force exerted over 1 inch.
        /// </summary>
        OunceInch,

        /// <summary>
        /// Unit of torque. One PoundInch is 1 pound of force exerted over 1 inch.
        /// </summary>
        PoundInch,

        /// <summary>
        /// Unit of torque. One PoundFoot is 1 pound of force exerted over 1 foot.
        /// </summary>
        PoundFoot,

        /// <summary>
        /// Unit of force. One Pound = 1 pound of force.
        /// </summary>
        Pounds,

        /// <summary>
        /// Unit of pressure. One pound of force exerted over an area of 1 square inch.
        /// </summary>
        PoundsPerSquareInch,

        /// <summary>
        /// Torque in Newton meters.
        /// </summary>
        NewtonMeter,

        /// <summary>
        /// Unit of force. One Newton = 1 kilogram * meters per second(squared)
        /// </summary>
        Newtons,

        /// <summary>
        /// kgf; a unit of force equal to the weight of 1 kilogram mass in a standard gravitational field
        /// </summary>
        KilogramForce,
        
        /// <summary>
        /// Pressure in Newtons / Square meter, Newtons/Meters?.
        /// </summary>
        Pascals,

        /// <summary>
        /// Pressure in standard atmospheres.
        /// </summary>
        Atmospheres,

        /// <summary>
        /// Pressure in bar.
        /// </summary>
        Bar,

        /// <summary>
        /// Gravity g = 9.8 meters per sec ^2 (definition).
        /// </summary>
        Gravity,

        /// <summary>
        /// Acceleration in meters per second squared.
        /// </summary>
        MetersPerSecondSquared,

        /// <summary>
        /// Velocity in meters per second.
        /// </summary>
        MetersPerSecond,

        /// <summary>
        /// Base distance measure in the Metric system.
        /// </summary>
        Meters,
        /// <summary>
        /// Microns (40) is a root unit of its own and carries no scale bit. It is therefore a
        /// different value from MicroMeters (Micro | Meters), and masking Microns with BaseMask
        /// gives Microns, not Meters.
        /// </summary>
        Microns,
        InchesPerSecondSquared,
        InchesPerSecond,
        Inches,
        /// <summary>
        /// Strain (44) is the root of MicroStrain and MilliStrain below, which are the only scales
        /// with a named member for it.
        /// </summary>
        Strain,

        /// <summary>
        /// Charge in Coulombs.
        /// </summary>
        Coulombs,

        /// <summary>
        /// A millionth of a millionth of a coulomb.
        /// </summary>
        Picocoulombs,

        /// <summary>
        /// Custom scaling (e.g. Rosette). Must separately deal with Factors.
        /// </summary>
        FromCustomScale,

        /// <summary>
        /// Amount of time in Days.
        /// </summary>
        Days,

        /// <summary>
        /// Decibels, a measurement with no reference.
        /// </summary>
        Db,

        /// <summary>
        /// Absolute power level in dB, reference level of 1 mW
        /// </summary>
        Dbm,

        /// <summary>
        /// Power spectral density in dBm per Hertz
        /// </summary>
        DbmPerHertz,

        /// <summary>
        /// Watt, the unit of power.
        /// </summary>
        Watts,

        /// <summary>
        /// Angle in degrees.
        /// </summary>
        AngleDegrees,

        /// <summary>
        /// SI unit of angle.
        /// </summary>
        Radians,

        /// <summary>
        /// SI unit of angular velocity.
        /// </summary>
        RadiansPerSecond,

        /// <summary>
        /// Unit of angular velocity.
        /// </summary>
        DegreesPerSecond,

        /// <summary>
        /// Ticks.
        /// </summary>
        Ticks,

        /// <summary>
        /// Pulses
        /// </summary>
        Pulses,

        /// <summary>
        /// Revolutions
        /// </summary>
        Revolutions,

        /// <summary>
        /// Pulses Per Revolution
        /// </summary>
        PulsesPerRevolution,

        /// <summary>
        /// Minutes
        /// </summary>
        Minutes,

        /// <summary>
        /// BaseMask - 24bit mask covering all base units.
        /// </summary>
        BaseMask = 0xFFFFFF,

        #endregion Root Units

        #region Scale Types

        /// <summary>
        /// Nano - 10^-9
        /// </summary>
        Nano = 1 << 25,

        /// <summary>
        /// Micro - 10^-6
        /// </summary>
        Micro = 1 << 26,

        /// <summary>
        /// Milli = (10^-3)
        /// </summary>
        Milli = 1 << 27,

        /// <summary>
        /// Kilo = (10^3)
        /// </summary>
        Kilo = 1 << 28,

        /// <summary>
        /// Mega = (10^6)
        /// </summary>
        Mega = 1 << 29,

        /// <summary>
        /// Giga = (10^9)
        /// </summary>
        Giga = 1 << 30,

        /// <summary>
        /// Composed Unit -> base unit: Inches, scale unit: Milli
        /// 1/1000th of an inch.
        /// </summary>
        Mils = Milli | Inches,
        /// <summary>
        /// Each composed unit is one scale bit ORed with a root value, for example NanoVolts =
        /// 0x2000000 | 1 = 0x2000001. Value &amp; BaseMask gives back the root (Volts), and value
        /// &amp; ~BaseMask gives back the scale (Nano). Giga at 1 &lt;&lt; 30 is the highest scale
        /// bit. A scale at 1 &lt;&lt; 31 would fall on the int sign bit and make composed values
        /// negative. Bit 24 lies between BaseMask and Nano, and no member uses it.
        /// </summary>
        NanoVolts = Nano | Volts,
        MicroVolts = Micro | Volts,
        Millivolts = Milli | Volts,
        KiloVolts = Kilo | Volts,
        MegaVolts = Mega | Volts,
        GigaVolts = Giga | Volts,
        NanoAmps = Nano | Amps,
        MicroAmps = Micro | Amps,
        MilliAmps = Milli | Amps,
        KiloAmps = Kilo | Amps,
        MegaAmps = Mega | Amps,
        GigaAmps = Giga | Amps,
        NanoAmpsPeakToPeak = Nano | AmpsPeakToPeak,
        MicroAmpsPeakToPeak = Micro | AmpsPeakToPeak,
        MilliAmpsPeakToPeak = Milli | AmpsPeakToPeak,
        KiloAmpsPeakToPeak = Kilo | AmpsPeakToPeak,
        MegaAmpsPeakToPeak = Mega | AmpsPeakToPeak,
        GigaAmpsPeakToPeak = Giga | AmpsPeakToPeak,
        /// <summary>
        /// Hertz has named members only for Kilo, Mega and Giga. Nano, Micro or Milli ORed with
        /// Hertz gives a value with no named member.
        /// </summary>
        KiloHertz = Kilo | Hertz,
        MegaHertz = Mega | Hertz,
        GigaHertz = Giga | Hertz,
        KiloHertzPerDiv = Kilo | HertzPerDiv,
        MegaHertzPerDiv = Mega | HertzPerDiv,
        GigaHertzPerDiv = Giga | HertzPerDiv,

        NanoNewtonMeter = Nano | NewtonMeter,
        MicroNewtonMeter = Micro | NewtonMeter,
        MilliNewtonMeter = Milli | NewtonMeter,
        KiloNewtonMeter = Kilo | NewtonMeter,
        MegaNewtonMeter = Mega | NewtonMeter,
        GigaNewtonMeter = Giga | NewtonMeter,
        NanoNewtons = Nano | Newtons,
        MicroNewtons = Micro | Newtons,
        MilliNewtons = Milli | Newtons,
        KiloNewtons = Kilo | Newtons,
        MegaNewtons = Mega | Newtons,
        GigaNewtons = Giga | Newtons,
        NanoPascals = Nano | Pascals,
        MicroPascals = Micro | Pascals,
        MilliPascals = Milli | Pascals,
        KiloPascals = Kilo | Pascals,
        MegaPascals = Mega | Pascals,
        GigaPascals = Giga | Pascals,
        /// <summary>
        /// Bar has named members only for Milli and Kilo.
        /// </summary>
        MilliBar = Milli | Bar,
        KiloBar = Kilo | Bar,

        MicroStrain = Micro | Strain,
        MilliStrain = Milli | Strain,
        NanoVoltsOverVolts = Nano | VoltsOverVolts,
        MicroVoltsOverVolts = Micro | VoltsOverVolts,
        /// <summary>
        /// MillivoltsPerVolt is the Milli member for VoltsOverVolts: 0x8000000 | 5 = 0x8000005.
        /// </summary>
        MillivoltsPerVolt = Milli | VoltsOverVolts,
        KiloVoltsOverVolts = Kilo | VoltsOverVolts,
        MegaVoltsOverVolts = Mega | VoltsOverVolts,
        GigaVoltsOverVolts = Giga | VoltsOverVolts,
        /// <summary>
        /// Operand order does not matter to |, so Meters | Nano is the same value as Nano | Meters.
        /// Meters has no Mega or Giga member.
        /// </summary>
        NanoMeters = Meters | Nano,
        MicroMeters = Meters | Micro,
        MilliMeters = Meters | Milli,
        KiloMeters = Meters | Kilo,
        NanoMetersPerSecond = MetersPerSecond | Nano,
        MicroMetersPerSecond = MetersPerSecond | Micro,
        MillimetersPerSecond = MetersPerSecond | Milli,
        KiloMetersPerSecond = MetersPerSecond | Kilo,
        NanoMetersPerSecondSquared = MetersPerSecondSquared | Nano,
        MicroMetersPerSecondSquared = MetersPerSecondSquared | Micro,
        MilliMetersPerSecondSquared = MetersPerSecondSquared | Milli,
        KiloMetersPerSecondSquared = MetersPerSecondSquared | Kilo,
        NanoOhms = Nano | Ohms,
        MicroOhms = Micro | Ohms,
        MilliOhms = Milli | Ohms,
        KiloOhms = Kilo | Ohms,
        MegaOhms = Mega | Ohms,
        GigaOhms = Giga | Ohms,
        NanoSeconds = Nano | Seconds,
        MicroSeconds = Micro | Seconds,
        MilliSeconds = Milli | Seconds,
        KiloSeconds = Kilo | Seconds,
        MegaSeconds = Mega | Seconds,
        GigaSeconds = Giga | Seconds,
        NanoSamples = Nano | Samples,
        MicroSamples = Micro | Samples,
        MilliSamples = Milli | Samples,
        KiloSamples = Kilo | Samples,
        MegaSamples = Mega | Samples,
        GigaSamples = Giga | Samples,
        NanoVoltsPeakToPeak = Nano | VoltsPeakToPeak,
        MicroVoltsPeakToPeak = Micro | VoltsPeakToPeak,
        MilliVoltsPeakToPeak = Milli | VoltsPeakToPeak,
        KiloVoltsPeakToPeak = Kilo | VoltsPeakToPeak,
        MegaVoltsPeakToPeak = Mega | VoltsPeakToPeak,
        GigaVoltsPeakToPeak = Giga | VoltsPeakToPeak,
        NanoWatts = Nano | Watts,
        MicroWatts = Micro | Watts,
        MilliWatts = Milli | Watts,
        KiloWatts = Kilo | Watts,
        MegaWatts = Mega | Watts,
        GigaWatts = Giga | Watts

        #endregion Scale Types

    }
}
