namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// MeasurementValueFormatter Unit enumerator.
    /// </summary>
    public enum Unit
    {
        /// <summary>
        /// None Unit
        /// </summary>
        None = 0,
        /// <summary>
        /// Volts Unit
        /// </summary>
        Volts = 1,
        /// <summary>
        /// Custom Unit
        /// </summary>
        Custom = 2,
        /// <summary>
        /// Volts Peak To Peak Unit
        /// </summary>
        VoltsPeakToPeak = 3,
        /// <summary>
        /// Volts Squared Unit
        /// </summary>
        VoltsSquared = 4,
        /// <summary>
        /// Volts Over Volts Unit
        /// </summary>
        VoltsOverVolts = 5,
        /// <summary>
        /// Volts DB Unit
        /// </summary>
        VoltsDb = 6,
        /// <summary>
        /// Amps Unit
        /// </summary>
        Amps = 7,
        /// <summary>
        /// Amps Peak-To-Peak Unit
        /// </summary>
        AmpsPeakToPeak = 8,
        /// <summary>
        /// Seconds Unit
        /// </summary>
        Seconds = 9,
        /// <summary>
        /// Ohms Unit
        /// </summary>
        Ohms = 10,
        /// <summary>
        /// Hertz Unit
        /// </summary>
        Hertz = 11,
        /// <summary>
        /// Hours Unit
        /// </summary>
        Hours = 12,
        /// <summary>
        /// Revolutions Per Minute Unit
        /// </summary>
        RevolutionsPerMinute = 13,
        /// <summary>
        /// Percent Unit
        /// </summary>
        Percent = 14,
        /// <summary>
        /// Pixels Unit
        /// </summary>
        Pixels = 15,
        /// <summary>
        /// Samples Unit
        /// </summary>
        Samples = 16,
        /// <summary>
        /// Frames Unit
        /// </summary>
        Frames = 17,
        /// <summary>
        /// Divisions Unit
        /// </summary>
        Divisions = 18,
        /// <summary>
        /// Bits Unit
        /// </summary>
        Bits = 19,
        /// <summary>
        /// Hz/Div Unit
        /// </summary>
        HertzPerDiv = 20,
        /// <summary>
        /// Degrees Celsius Unit
        /// </summary>
        DegreesCelsius = 21,
        /// <summary>
        /// Degrees Fahrenheit Unit
        /// </summary>
        DegreesFahrenheit = 22,
        /// <summary>
        /// Degrees Rankine Unit
        /// </summary>
        DegreesRankine = 23,
        /// <summary>
        /// Kelvin Unit
        /// </summary>
        Kelvin = 24,
        /// <summary>
        /// Ounce Inch Unit
        /// </summary>
        OunceInch = 25,
        /// <summary>
        /// Pound Inch Unit
        /// </summary>
        PoundInch = 26,
        /// <summary>
        /// Pound Foot Unit
        /// </summary>
        PoundFoot = 27,
        /// <summary>
        /// Pounds Unit
        /// </summary>
        Pounds = 28,
        /// <summary>
        /// Pounds Per Square Inch Unit
        /// </summary>
        PoundsPerSquareInch = 29,
        /// <summary>
        /// Newton Meter Unit
        /// </summary>
        NewtonMeter = 30,
        /// <summary>
        /// Newton Unit
        /// </summary>
        Newtons = 31,
        /// <summary>
        /// Kilogram Force Unit
        /// </summary>
        KilogramForce = 32,
        /// <summary>
        /// Pascals Unit
        /// </summary>
        Pascals = 33,
        /// <summary>
        /// Atmospheres Unit
        /// </summary>
        Atmospheres = 34,
        /// <summary>
        /// Bar Unit
        /// </summary>
        Bar = 35,
        /// <summary>
        /// Gravity Unit
        /// </summary>
        Gravity = 36,
        /// <summary>
        /// Meters Per Second Squared Unit
        /// </summary>
        MetersPerSecondSquared = 37,
        /// <summary>
        /// Meters Per Second Unit
        /// </summary>
        MetersPerSecond = 38,
        /// <summary>
        /// Meters Unit
        /// </summary>
        Meters = 39,
        /// <summary>
        /// Microns Unit
        /// </summary>
        Microns = 40,
        /// <summary>
        /// Inch Per Second Squared Unit
        /// </summary>
        InchesPerSecondSquared = 41,
        /// <summary>
        /// Inch Per Second Unit
        /// </summary>
        InchesPerSecond = 42,
        /// <summary>
        /// Inches Unit
        /// </summary>
        Inches = 43,
        /// <summary>
        /// Strain Unit
        /// </summary>
        Strain = 44,
        /// <summary>
        /// Coulombs Unit
        /// </summary>
        Coulombs = 45,
        /// <summary>
        /// Picocoulombs Unit
        /// </summary>
        Picocoulombs = 46,
        /// <summary>
        /// From Custom Scale Unit
        /// </summary>
        FromCustomScale = 47,
        /// <summary>
        /// Days Unit
        /// </summary>
        Days = 48,
        /// <summary>
        /// Db Unit
        /// </summary>
        Db = 49,
        /// <summary>
        /// Dbm Unit
        /// </summary>
        Dbm = 50,
        /// <summary>
        /// Dbm/Hertz Unit
        /// </summary>
        DbmPerHertz = 51,
        /// <summary>
        /// Watts Unit
        /// </summary>
        Watts = 52,
        /// <summary>
        /// Angle Degrees Unit
        /// </summary>
        AngleDegrees = 53,
        /// <summary>
        /// Radians Unit
        /// </summary>
        Radians = 54,
        /// <summary>
        /// Radians Per Second Unit
        /// </summary>
        RadiansPerSecond = 55,
        /// <summary>
        /// Degrees Per Second Unit
        /// </summary>
        DegreesPerSecond = 56,
        /// <summary>
        /// Ticks  Unit
        /// </summary>
        Ticks = 57,
        /// <summary>
        /// Pulses Unit
        /// </summary>
        Pulses = 58,
        /// <summary>
        /// Revolutions Unit
        /// </summary>
        Revolutions = 59,
        /// <summary>
        /// Pulses Per Revolution Unit
        /// </summary>
        PulsesPerRevolution = 60,
        /// <summary>
        /// Minutes Unit
        /// </summary>
        Minutes = 61,
        /// <summary>
        /// Volts RMS Unit
        /// </summary>
        VoltsRms = 62,
        /// <summary>
        /// Feet of water Unit
        /// </summary>
        FootOfWater = 63,
        /// <summary>
        /// Kilopounds per square inch Unit
        /// </summary>
        KiloPsi = 64,
        // Named by 371's DAQmx models (units from TEDS, relative Celsius, revolutions per second, the sensitivity units, the
        // sample-clock rates, counts); numbers not in the tree: the next free values, the prefixed rates with their prefixes.
        FromTeds = 65,
        DegreesCRelative = 66,
        RevsPerSecond = 67,
        MillivoltsPerMillig = 68,
        VoltsPerGee = 69,
        MillivoltsPerMillibar = 70,
        MillivoltsPerPascal = 71,
        VoltsPerPascal = 72,
        UpdatesPerSecond = 73,
        SamplesPerSecond = 74,
        Count = 75,

        BaseMask = 0x00FFFFFF,

        // Prefix add 6 bits for prefixes
        /// <summary>
        /// Nano Unit.
        /// </summary>
        Nano = 0x02000000,
        /// <summary>
        /// Micro Unit.
        /// </summary>
        Micro = 0x04000000,
        /// <summary>
        /// Milli Unit.
        /// </summary>
        Milli = 0x08000000,
        /// <summary>
        /// Kilo Unit.
        /// </summary>
        Kilo = 0x10000000,
        /// <summary>
        /// Mega Unit.
        /// </summary>
        Mega = 0x20000000,
        /// <summary>
        /// Giga Unit.
        /// </summary>
        Giga = 0x40000000,

        // Prefixed units BEGIN

        /// <summary>
        /// Mils Unit.
        /// </summary>
        Mils = Unit.Milli + Unit.Inches,
        /// <summary>
        /// Nanovolts Unit.
        /// </summary>
        NanoVolts = Unit.Nano + Unit.Volts,
        /// <summary>
        /// Microvolts Unit.
        /// </summary>
        MicroVolts = Unit.Micro + Unit.Volts,
        /// <summary>
        /// Millivolts Unit.
        /// </summary>
        Millivolts = Unit.Milli + Unit.Volts,
        /// <summary>
        /// Kilovolts Unit.
        /// </summary>
        KiloVolts = Unit.Kilo + Unit.Volts,
        /// <summary>
        /// Megavolts Unit.
        /// </summary>
        MegaVolts = Unit.Mega + Unit.Volts,
        /// <summary>
        /// Gigavolts Unit.
        /// </summary>
        GigaVolts = Unit.Giga + Unit.Volts,

        /// <summary>
        /// Nanoamps Unit.
        /// </summary>
        NanoAmps = Unit.Nano + Unit.Amps,
        /// <summary>
        /// Microamps Unit.
        /// </summary>
        MicroAmps = Unit.Micro + Unit.Amps,
        /// <summary>
        /// Milliamps Unit.
        /// </summary>
        MilliAmps = Unit.Milli + Unit.Amps,
        /// <summary>
        /// Kiloamps Unit.
        /// </summary>
        KiloAmps = Unit.Kilo + Unit.Amps,
        /// <summary>
        /// Megaamps Unit.
        /// </summary>
        MegaAmps = Unit.Mega + Unit.Amps,
        /// <summary>
        /// Gigaamps Unit.
        /// </summary>
        GigaAmps = Unit.Giga + Unit.Amps,

        /// <summary>
        /// Nanoamps Peak-To-Peak Unit.
        /// </summary>
        NanoAmpsPeakToPeak = Unit.Nano + Unit.AmpsPeakToPeak,
        /// <summary>
        /// Microamps Peak-To-Peak Unit.
        /// </summary>
        MicroAmpsPeakToPeak = Unit.Micro + Unit.AmpsPeakToPeak,
        /// <summary>
        /// Milliamps Peak-To-Peak Unit.
        /// </summary>
        MilliAmpsPeakToPeak = Unit.Milli + Unit.AmpsPeakToPeak,
        /// <summary>
        /// Kiloamps Peak-To-Peak Unit.
        /// </summary>
        KiloAmpsPeakToPeak = Unit.Kilo + Unit.AmpsPeakToPeak,
        /// <summary>
        /// Megaamps Peak-To-Peak Unit.
        /// </summary>
        MegaAmpsPeakToPeak = Unit.Mega + Unit.AmpsPeakToPeak,
        /// <summary>
        /// Gigaamps Peak-To-Peak Unit.
        /// </summary>
        GigaAmpsPeakToPeak = Unit.Giga + Unit.AmpsPeakToPeak,

        /// <summary>
        /// Kilohertz Unit.
        /// </summary>
        KiloHertz = Unit.Kilo + Unit.Hertz,
        /// <summary>
        /// Megahertz Unit.
        /// </summary>
        MegaHertz = Unit.Mega + Unit.Hertz,
        /// <summary>
        /// Gigahertz Unit.
        /// </summary>
        GigaHertz = Unit.Giga + Unit.Hertz,
        /// <summary>
        /// Kilohertz/div Unit.
        /// </summary>
        KiloHertzPerDiv = Unit.Kilo + Unit.HertzPerDiv,
        /// <summary>
        /// Megahertz/div Unit.
        /// </summary>
        MegaHertzPerDiv = Unit.Mega + Unit.HertzPerDiv,
        /// <summary>
        /// Gigahertz/div Unit.
        /// </summary>
        GigaHertzPerDiv = Unit.Giga + Unit.HertzPerDiv,

        /// <summary>
        /// Nano-Newton Meter Unit.
        /// </summary>
        NanoNewtonMeter = Unit.Nano + Unit.NewtonMeter,
        /// <summary>
        /// Micro-Newton Meter Unit.
        /// </summary>
        MicroNewtonMeter = Unit.Micro + Unit.NewtonMeter,
        /// <summary>
        /// Milli-Newton Meter Unit.
        /// </summary>
        MilliNewtonMeter = Unit.Milli + Unit.NewtonMeter,
        /// <summary>
        /// Kilo-Newton Meter Unit.
        /// </summary>
        KiloNewtonMeter = Unit.Kilo + Unit.NewtonMeter,
        /// <summary>
        /// Mega-Newton Meter Unit.
        /// </summary>
        MegaNewtonMeter = Unit.Mega + Unit.NewtonMeter,
        /// <summary>
        /// Giga-Newton Meter Unit.
        /// </summary>
        GigaNewtonMeter = Unit.Giga + Unit.NewtonMeter,

        /// <summary>
        /// Nanonewtons Unit.
        /// </summary>
        NanoNewtons = Unit.Nano + Unit.Newtons,
        /// <summary>
        /// Micronewtons Unit.
        /// </summary>
        MicroNewtons = Unit.Micro + Unit.Newtons,
        /// <summary>
        /// Millinewtons Unit.
        /// </summary>
        MilliNewtons = Unit.Milli + Unit.Newtons,
        /// <summary>
        /// Kilonewtons Unit.
        /// </summary>
        KiloNewtons = Unit.Kilo + Unit.Newtons,
        /// <summary>
        /// Meganewtons Unit.
        /// </summary>
        MegaNewtons = Unit.Mega + Unit.Newtons,
        /// <summary>
        /// Giganewtons Unit.
        /// </summary>
        GigaNewtons = Unit.Giga + Unit.Newtons,

        /// <summary>
        /// Nanopascals Unit.
        /// </summary>
        NanoPascals = Unit.Nano + Unit.Pascals,
        /// <summary>
        /// Micropascals Unit.
        /// </summary>
        MicroPascals = Unit.Micro + Unit.Pascals,
        /// <summary>
        /// Millipascals Unit.
        /// </summary>
        MilliPascals = Unit.Milli + Unit.Pascals,
        /// <summary>
        /// Kilopascals Unit.
        /// </summary>
        KiloPascals = Unit.Kilo + Unit.Pascals,
        /// <summary>
        /// Megapascals Unit.
        /// </summary>
        MegaPascals = Unit.Mega + Unit.Pascals,
        /// <summary>
        /// Gigapascals Unit.
        /// </summary>
        GigaPascals = Unit.Giga + Unit.Pascals,

        /// <summary>
        /// Millibars Unit.
        /// </summary>
        MilliBar = Unit.Milli + Unit.Bar, 
        /// <summary>
        /// Kilobars Unit.
        /// </summary>
        KiloBar = Unit.Kilo + Unit.Bar, 

        /// <summary>
        /// Microstrain Unit.
        /// </summary>
        MicroStrain = Unit.Micro + Unit.Strain, 
        /// <summary>
        /// Milistrain Unit.
        /// </summary>
        MilliStrain = Unit.Milli + Unit.Strain, 

        /// <summary>
        /// Nanovolts Peak-To-Peak Unit.
        /// </summary>
        NanoVoltsPeakToPeak = Unit.Nano + Unit.VoltsPeakToPeak,
        /// <summary>
        /// Microvolts Peak-To-Peak Unit.
        /// </summary>
        MicroVoltsPeakToPeak = Unit.Micro + Unit.VoltsPeakToPeak,
        /// <summary>
        /// Millivolts Peak-To-Peak Unit.
        /// </summary>
        MilliVoltsPeakToPeak = Unit.Milli + Unit.VoltsPeakToPeak,
        /// <summary>
        /// Kilovolts Peak-To-Peak Unit.
        /// </summary>
        KiloVoltsPeakToPeak = Unit.Kilo + Unit.VoltsPeakToPeak,
        /// <summary>
        /// Megavolts Peak-To-Peak Unit.
        /// </summary>
        MegaVoltsPeakToPeak = Unit.Mega + Unit.VoltsPeakToPeak,
        /// <summary>
        /// Gigavolts Peak-To-Peak Unit.
        /// </summary>
        GigaVoltsPeakToPeak = Unit.Giga + Unit.VoltsPeakToPeak,
        
        /// <summary>
        /// Nanovolts-over-Volts Unit.
        /// </summary>
        NanoVoltsOverVolts = Unit.Nano + Unit.VoltsOverVolts,
        /// <summary>
        /// Microvolts-over-Volts Unit.
        /// </summary>
        MicroVoltsOverVolts = Unit.Micro + Unit.VoltsOverVolts,
        /// <summary>
        /// Millivolts-over-Volts Unit.
        /// </summary>
        MillivoltsPerVolt = Unit.Milli + Unit.VoltsOverVolts, 
        /// <summary>
        /// Kilovolts-over-Volts Unit.
        /// </summary>
        KiloVoltsOverVolts = Unit.Kilo + Unit.VoltsOverVolts, 
        /// <summary>
        /// Megavolts-over-Volts Unit.
        /// </summary>
        MegaVoltsOverVolts = Unit.Mega + Unit.VoltsOverVolts, 
        /// <summary>
        /// Gigavolts-over-Volts Unit.
        /// </summary>
        GigaVoltsOverVolts = Unit.Giga + Unit.VoltsOverVolts, 

        /// <summary>
        /// Nanometers Unit.
        /// </summary>
        NanoMeters = Unit.Nano + Unit.Meters, 
        /// <summary>
        /// Micrometers Unit.
        /// </summary>
        MicroMeters = Unit.Micro + Unit.Meters, 
        /// <summary>
        /// Millimeters Unit.
        /// </summary>
        MilliMeters = Unit.Milli + Unit.Meters, 
        /// <summary>
        /// Kilometers Unit.
        /// </summary>
        KiloMeters = Unit.Kilo + Unit.Meters, 
        /// <summary>
        /// Nanometers/Second Unit.
        /// </summary>
        NanoMetersPerSecond = Unit.Nano + Unit.MetersPerSecond, 
        /// <summary>
        /// Micrometers/Second Unit.
        /// </summary>
        MicroMetersPerSecond = Unit.Micro + Unit.MetersPerSecond, 
        /// <summary>
        /// Millimeters/Second Unit.
        /// </summary>
        MillimetersPerSecond = Unit.Milli + Unit.MetersPerSecond, 
        /// <summary>
        /// Kilometers/Second Unit.
        /// </summary>
        KiloMetersPerSecond = Unit.Kilo + Unit.MetersPerSecond, 
        /// <summary>
        /// Nanometers/Second Squared Unit.
        /// </summary>
        NanoMetersPerSecondSquared = Unit.Nano + Unit.MetersPerSecondSquared, 
        /// <summary>
        /// Micrometers/Second Squared Unit.
        /// </summary>
        MicroMetersPerSecondSquared = Unit.Micro + Unit.MetersPerSecondSquared, 
        /// <summary>
        /// Millimeters/Second Squared Unit.
        /// </summary>
        MilliMetersPerSecondSquared = Unit.Milli + Unit.MetersPerSecondSquared, 
        /// <summary>
        /// Kilometers/Second Squared Unit.
        /// </summary>
        KiloMetersPerSecondSquared = Unit.Kilo + Unit.MetersPerSecondSquared, 

        /// <summary>
        /// Nanoohms Unit.
        /// </summary>
        NanoOhms = Unit.Nano + Unit.Ohms, 
        /// <summary>
        /// Microohms Unit.
        /// </summary>
        MicroOhms = Unit.Micro + Unit.Ohms, 
        /// <summary>
        /// Milliohms Unit.
        /// </summary>
        MilliOhms = Unit.Milli + Unit.Ohms, 
        /// <summary>
        /// Kiloohms Unit.
        /// </summary>
        KiloOhms = Unit.Kilo + Unit.Ohms, 
        /// <summary>
        /// Megaohms Unit.
        /// </summary>
        MegaOhms = Unit.Mega + Unit.Ohms, 
        /// <summary>
        /// Gigaohms Unit.
        /// </summary>
        GigaOhms = Unit.Giga + Unit.Ohms, 

        /// <summary>
        /// Nanoseconds Unit.
        /// </summary>
        NanoSeconds = Unit.Nano + Unit.Seconds, 
        /// <summary>
        /// Microseconds Unit.
        /// </summary>
        MicroSeconds = Unit.Micro + Unit.Seconds, 
        /// <summary>
        /// Milliseconds Unit.
        /// </summary>
        MilliSeconds = Unit.Milli + Unit.Seconds, 
        /// <summary>
        /// Kiloseconds Unit.
        /// </summary>
        KiloSeconds = Unit.Kilo + Unit.Seconds, 
        /// <summary>
        /// Megaseconds Unit.
        /// </summary>
        MegaSeconds = Unit.Mega + Unit.Seconds, 
        /// <summary>
        /// Gigasecond Unit.
        /// </summary>
        GigaSeconds = Unit.Giga + Unit.Seconds, 

        /// <summary>
        /// Nanosamples Unit.
        /// </summary>
        NanoSamples = Unit.Nano + Unit.Samples, 
        /// <summary>
        /// Microsamples Unit.
        /// </summary>
        MicroSamples = Unit.Micro + Unit.Samples, 
        /// <summary>
        /// Millisamples Unit.
        /// </summary>
        MilliSamples = Unit.Milli + Unit.Samples, 
        /// <summary>
        /// Kilosamples Unit.
        /// </summary>
        KiloSamples = Unit.Kilo + Unit.Samples, 
        /// <summary>
        /// Megasamples Unit.
        /// </summary>
        MegaSamples = Unit.Mega + Unit.Samples, 
        /// <summary>
        /// Gigasample Unit.
        /// </summary>
        GigaSamples = Unit.Giga + Unit.Samples, 
        
        /// <summary>
        /// Nanowatts Unit.
        /// </summary>
        NanoWatts = Unit.Nano + Unit.Watts, 
        /// <summary>
        /// Microwatts Unit.
        /// </summary>
        MicroWatts = Unit.Micro + Unit.Watts, 
        /// <summary>
        /// Milliwatts Unit.
        /// </summary>
        MilliWatts = Unit.Milli + Unit.Watts, 
        /// <summary>
        /// Kilowatts Unit.
        /// </summary>
        KiloWatts = Unit.Kilo + Unit.Watts, 
        /// <summary>
        /// Megawatts Unit.
        /// </summary>
        MegaWatts = Unit.Mega + Unit.Watts, 
        /// <summary>
        /// Gigawatts Unit.
        /// </summary>
        GigaWatts = Unit.Giga + Unit.Watts, 
        KiloUpdatesPerSecond = Unit.Kilo + Unit.UpdatesPerSecond,
        MegaUpdatesPerSecond = Unit.Mega + Unit.UpdatesPerSecond,

        // Prefixed units end
    }
}
