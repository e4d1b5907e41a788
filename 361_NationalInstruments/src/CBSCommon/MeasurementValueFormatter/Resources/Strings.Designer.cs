namespace NationalInstruments.ConfigurationUI.MeasurementValueFormatter.Resources {
    /// <summary>
    ///   The unit symbols and names of the value formatters (written new: the tree holds neither this class nor its table).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Strings() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.ConfigurationUI.MeasurementValueFormatter.Resources.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string A => ResourceManager.GetString("A", resourceCulture);
        public static string AmpsLabel => ResourceManager.GetString("AmpsLabel", resourceCulture);
        public static string AmpsPeakToPeak => ResourceManager.GetString("AmpsPeakToPeak", resourceCulture);
        public static string AmpsPeakToPeakLabel => ResourceManager.GetString("AmpsPeakToPeakLabel", resourceCulture);
        public static string AngleDegrees => ResourceManager.GetString("AngleDegrees", resourceCulture);
        public static string Atmospheres => ResourceManager.GetString("Atmospheres", resourceCulture);
        public static string AtmospheresLabel => ResourceManager.GetString("AtmospheresLabel", resourceCulture);
        public static string Bar => ResourceManager.GetString("Bar", resourceCulture);
        public static string BarLabel => ResourceManager.GetString("BarLabel", resourceCulture);
        public static string Bits => ResourceManager.GetString("Bits", resourceCulture);
        public static string Coulombs => ResourceManager.GetString("Coulombs", resourceCulture);
        public static string CoulombsLabel => ResourceManager.GetString("CoulombsLabel", resourceCulture);
        public static string Dash => ResourceManager.GetString("Dash", resourceCulture);
        public static string Days => ResourceManager.GetString("Days", resourceCulture);
        public static string DaysLabel => ResourceManager.GetString("DaysLabel", resourceCulture);
        public static string Db => ResourceManager.GetString("Db", resourceCulture);
        public static string DbLabel => ResourceManager.GetString("DbLabel", resourceCulture);
        public static string Dbm => ResourceManager.GetString("Dbm", resourceCulture);
        public static string DbmLabel => ResourceManager.GetString("DbmLabel", resourceCulture);
        public static string DbmPerHz => ResourceManager.GetString("DbmPerHz", resourceCulture);
        public static string DbmPerHzLabel => ResourceManager.GetString("DbmPerHzLabel", resourceCulture);
        public static string Degrees => ResourceManager.GetString("Degrees", resourceCulture);
        public static string DegreesCelsius => ResourceManager.GetString("DegreesCelsius", resourceCulture);
        public static string DegreesCelsiusLabel => ResourceManager.GetString("DegreesCelsiusLabel", resourceCulture);
        public static string DegreesFahrenheit => ResourceManager.GetString("DegreesFahrenheit", resourceCulture);
        public static string DegreesFahrenheitLabel => ResourceManager.GetString("DegreesFahrenheitLabel", resourceCulture);
        public static string DegreesLabel => ResourceManager.GetString("DegreesLabel", resourceCulture);
        public static string DegreesPerSecond => ResourceManager.GetString("DegreesPerSecond", resourceCulture);
        public static string DegreesPerSecondLabel => ResourceManager.GetString("DegreesPerSecondLabel", resourceCulture);
        public static string DegreesRankine => ResourceManager.GetString("DegreesRankine", resourceCulture);
        public static string DegreesRankineLabel => ResourceManager.GetString("DegreesRankineLabel", resourceCulture);
        public static string Dot => ResourceManager.GetString("Dot", resourceCulture);
        public static string DoubleNullValueStringForCursorsAndMeasurements => ResourceManager.GetString("DoubleNullValueStringForCursorsAndMeasurements", resourceCulture);
        public static string F => ResourceManager.GetString("F", resourceCulture);
        public static string FramesLabel => ResourceManager.GetString("FramesLabel", resourceCulture);
        public static string Giga => ResourceManager.GetString("Giga", resourceCulture);
        public static string GigaLabel => ResourceManager.GetString("GigaLabel", resourceCulture);
        public static string Gravity => ResourceManager.GetString("Gravity", resourceCulture);
        public static string GravityLabel => ResourceManager.GetString("GravityLabel", resourceCulture);
        public static string Hours => ResourceManager.GetString("Hours", resourceCulture);
        public static string HoursLabel => ResourceManager.GetString("HoursLabel", resourceCulture);
        public static string Hz => ResourceManager.GetString("Hz", resourceCulture);
        public static string HzLabel => ResourceManager.GetString("HzLabel", resourceCulture);
        public static string HzPerDiv => ResourceManager.GetString("HzPerDiv", resourceCulture);
        public static string HzPerDivLabel => ResourceManager.GetString("HzPerDivLabel", resourceCulture);
        public static string Inches => ResourceManager.GetString("Inches", resourceCulture);
        public static string InchesLabel => ResourceManager.GetString("InchesLabel", resourceCulture);
        public static string InchesPerSecond => ResourceManager.GetString("InchesPerSecond", resourceCulture);
        public static string InchesPerSecondLabel => ResourceManager.GetString("InchesPerSecondLabel", resourceCulture);
        public static string InchesPerSecondSquared => ResourceManager.GetString("InchesPerSecondSquared", resourceCulture);
        public static string InchesPerSecondSquaredLabel => ResourceManager.GetString("InchesPerSecondSquaredLabel", resourceCulture);
        public static string InputStringBadFormat => ResourceManager.GetString("InputStringBadFormat", resourceCulture);
        public static string Kelvin => ResourceManager.GetString("Kelvin", resourceCulture);
        public static string KelvinLabel => ResourceManager.GetString("KelvinLabel", resourceCulture);
        public static string Kilo => ResourceManager.GetString("Kilo", resourceCulture);
        public static string KiloLabel => ResourceManager.GetString("KiloLabel", resourceCulture);
        public static string KilogramForce => ResourceManager.GetString("KilogramForce", resourceCulture);
        public static string KilogramForceLabel => ResourceManager.GetString("KilogramForceLabel", resourceCulture);
        public static string Mega => ResourceManager.GetString("Mega", resourceCulture);
        public static string MegaLabel => ResourceManager.GetString("MegaLabel", resourceCulture);
        public static string Meters => ResourceManager.GetString("Meters", resourceCulture);
        public static string MetersLabel => ResourceManager.GetString("MetersLabel", resourceCulture);
        public static string MetersPerSecond => ResourceManager.GetString("MetersPerSecond", resourceCulture);
        public static string MetersPerSecondLabel => ResourceManager.GetString("MetersPerSecondLabel", resourceCulture);
        public static string MetersPerSecondSquared => ResourceManager.GetString("MetersPerSecondSquared", resourceCulture);
        public static string MetersPerSecondSquaredLabel => ResourceManager.GetString("MetersPerSecondSquaredLabel", resourceCulture);
        public static string Micro => ResourceManager.GetString("Micro", resourceCulture);
        public static string MicroLabel => ResourceManager.GetString("MicroLabel", resourceCulture);
        public static string Microns => ResourceManager.GetString("Microns", resourceCulture);
        public static string MicronsLabel => ResourceManager.GetString("MicronsLabel", resourceCulture);
        public static string Milli => ResourceManager.GetString("Milli", resourceCulture);
        public static string MilliLabel => ResourceManager.GetString("MilliLabel", resourceCulture);
        public static string Minutes => ResourceManager.GetString("Minutes", resourceCulture);
        public static string MinutesLabel => ResourceManager.GetString("MinutesLabel", resourceCulture);
        public static string Nano => ResourceManager.GetString("Nano", resourceCulture);
        public static string NanoLabel => ResourceManager.GetString("NanoLabel", resourceCulture);
        public static string NewtonMeter => ResourceManager.GetString("NewtonMeter", resourceCulture);
        public static string NewtonMeterLabel => ResourceManager.GetString("NewtonMeterLabel", resourceCulture);
        public static string Newtons => ResourceManager.GetString("Newtons", resourceCulture);
        public static string NewtonsLabel => ResourceManager.GetString("NewtonsLabel", resourceCulture);
        public static string NullValueStringForCursorsAndMeasurements => ResourceManager.GetString("NullValueStringForCursorsAndMeasurements", resourceCulture);
        public static string Ohms => ResourceManager.GetString("Ohms", resourceCulture);
        public static string OhmsLabel => ResourceManager.GetString("OhmsLabel", resourceCulture);
        public static string OunceInch => ResourceManager.GetString("OunceInch", resourceCulture);
        public static string OunceInchLabel => ResourceManager.GetString("OunceInchLabel", resourceCulture);
        public static string Pascals => ResourceManager.GetString("Pascals", resourceCulture);
        public static string PascalsLabel => ResourceManager.GetString("PascalsLabel", resourceCulture);
        public static string PercentLabel => ResourceManager.GetString("PercentLabel", resourceCulture);
        public static string PercentSign => ResourceManager.GetString("PercentSign", resourceCulture);
        public static string PicoCoulombs => ResourceManager.GetString("PicoCoulombs", resourceCulture);
        public static string PicoCoulombsLabel => ResourceManager.GetString("PicoCoulombsLabel", resourceCulture);
        public static string Pixels => ResourceManager.GetString("Pixels", resourceCulture);
        public static string PoundFoot => ResourceManager.GetString("PoundFoot", resourceCulture);
        public static string PoundFootLabel => ResourceManager.GetString("PoundFootLabel", resourceCulture);
        public static string PoundInch => ResourceManager.GetString("PoundInch", resourceCulture);
        public static string PoundInchLabel => ResourceManager.GetString("PoundInchLabel", resourceCulture);
        public static string PoundsForce => ResourceManager.GetString("PoundsForce", resourceCulture);
        public static string PoundsForceLabel => ResourceManager.GetString("PoundsForceLabel", resourceCulture);
        public static string PoundsPerSquareInch => ResourceManager.GetString("PoundsPerSquareInch", resourceCulture);
        public static string PoundsPerSquareInchLabel => ResourceManager.GetString("PoundsPerSquareInchLabel", resourceCulture);
        public static string PowerTwo => ResourceManager.GetString("PowerTwo", resourceCulture);
        public static string Pulses => ResourceManager.GetString("Pulses", resourceCulture);
        public static string PulsesLabel => ResourceManager.GetString("PulsesLabel", resourceCulture);
        public static string PulsesPerRevolution => ResourceManager.GetString("PulsesPerRevolution", resourceCulture);
        public static string PulsesPerRevolutionLabel => ResourceManager.GetString("PulsesPerRevolutionLabel", resourceCulture);
        public static string RPM => ResourceManager.GetString("RPM", resourceCulture);
        public static string RPMLabel => ResourceManager.GetString("RPMLabel", resourceCulture);
        public static string Radians => ResourceManager.GetString("Radians", resourceCulture);
        public static string RadiansLabel => ResourceManager.GetString("RadiansLabel", resourceCulture);
        public static string RadiansPerSecond => ResourceManager.GetString("RadiansPerSecond", resourceCulture);
        public static string RadiansPerSecondLabel => ResourceManager.GetString("RadiansPerSecondLabel", resourceCulture);
        public static string Revolutions => ResourceManager.GetString("Revolutions", resourceCulture);
        public static string RevolutionsLabel => ResourceManager.GetString("RevolutionsLabel", resourceCulture);
        public static string S => ResourceManager.GetString("S", resourceCulture);
        public static string Samples => ResourceManager.GetString("Samples", resourceCulture);
        public static string SamplesLabel => ResourceManager.GetString("SamplesLabel", resourceCulture);
        public static string SecondsLabel => ResourceManager.GetString("SecondsLabel", resourceCulture);
        public static string Square => ResourceManager.GetString("Square", resourceCulture);
        public static string Strain => ResourceManager.GetString("Strain", resourceCulture);
        public static string StrainLabel => ResourceManager.GetString("StrainLabel", resourceCulture);
        public static string Thou => ResourceManager.GetString("Thou", resourceCulture);
        public static string ThouLabel => ResourceManager.GetString("ThouLabel", resourceCulture);
        public static string Ticks => ResourceManager.GetString("Ticks", resourceCulture);
        public static string TicksLabel => ResourceManager.GetString("TicksLabel", resourceCulture);
        public static string V => ResourceManager.GetString("V", resourceCulture);
        public static string VoltagePeakToPeak => ResourceManager.GetString("VoltagePeakToPeak", resourceCulture);
        public static string VoltsDb => ResourceManager.GetString("VoltsDb", resourceCulture);
        public static string VoltsDbLabel => ResourceManager.GetString("VoltsDbLabel", resourceCulture);
        public static string VoltsLabel => ResourceManager.GetString("VoltsLabel", resourceCulture);
        public static string VoltsOverVolts => ResourceManager.GetString("VoltsOverVolts", resourceCulture);
        public static string VoltsOverVoltsLabel => ResourceManager.GetString("VoltsOverVoltsLabel", resourceCulture);
        public static string VoltsPeakToPeakLabel => ResourceManager.GetString("VoltsPeakToPeakLabel", resourceCulture);
        public static string VoltsRmsLabel => ResourceManager.GetString("VoltsRmsLabel", resourceCulture);
        public static string VoltsSquared => ResourceManager.GetString("VoltsSquared", resourceCulture);
        public static string VoltsSquaredLabel => ResourceManager.GetString("VoltsSquaredLabel", resourceCulture);
        public static string Vrms => ResourceManager.GetString("Vrms", resourceCulture);
        public static string W => ResourceManager.GetString("W", resourceCulture);
        public static string WattsLabel => ResourceManager.GetString("WattsLabel", resourceCulture);
    }
}
