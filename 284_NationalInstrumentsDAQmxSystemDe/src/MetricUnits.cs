using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon
{
    /// <summary>
    /// A defined unit (<see cref="TableCommon.Units"/>) with the metric prefix its values are currently shown in.
    /// </summary>
    public sealed class MetricUnits : IUnits
    {
        /// <summary>
        /// The symbols of the prefixes, indexed by <see cref="MetricPrefix"/>.
        /// </summary>
        private static readonly string[] PrefixSymbols = { "z", "a", "f", "p", "n", "µ", "m", string.Empty, "k", "M", "G", "T" };

        private static readonly MetricPrefix[] AllPrefixes = (MetricPrefix[])Enum.GetValues(typeof(MetricPrefix));

        private static readonly MetricPrefix[] NoPrefix = { MetricPrefix.Unit };

        /// <summary>
        /// The units that take a metric prefix; the others are shown as they are.
        /// </summary>
        private static readonly HashSet<TableCommon.Units> PrefixedUnits = new HashSet<TableCommon.Units>
        {
            TableCommon.Units.Volts, TableCommon.Units.VoltsPeakToPeak, TableCommon.Units.Amps, TableCommon.Units.AmpsPeakToPeak,
            TableCommon.Units.Seconds, TableCommon.Units.Ohms, TableCommon.Units.Hertz, TableCommon.Units.Newtons,
            TableCommon.Units.Pascals, TableCommon.Units.Meters, TableCommon.Units.Coulombs, TableCommon.Units.Watts,
            TableCommon.Units.Farad, TableCommon.Units.Henry
        };

        /// <summary>
        /// The symbol of each unit; a unit not listed (None, a custom scale) has none.
        /// </summary>
        private static readonly Dictionary<TableCommon.Units, string> Symbols = new Dictionary<TableCommon.Units, string>
        {
            { TableCommon.Units.Volts, "V" },
            { TableCommon.Units.VoltsPeakToPeak, "Vpp" },
            { TableCommon.Units.VoltsSquared, "V²" },
            { TableCommon.Units.VoltsOverVolts, "V/V" },
            { TableCommon.Units.Amps, "A" },
            { TableCommon.Units.AmpsPeakToPeak, "App" },
            { TableCommon.Units.Seconds, "s" },
            { TableCommon.Units.Ohms, "Ω" },
            { TableCommon.Units.Hertz, "Hz" },
            { TableCommon.Units.RevolutionsPerMinute, "rpm" },
            { TableCommon.Units.Percent, "%" },
            { TableCommon.Units.Pixels, "px" },
            { TableCommon.Units.Samples, "S" },
            { TableCommon.Units.Frames, "frames" },
            { TableCommon.Units.Divisions, "div" },
            { TableCommon.Units.Bits, "bits" },
            { TableCommon.Units.HertzPerDiv, "Hz/div" },
            { TableCommon.Units.DegreesCelsius, "°C" },
            { TableCommon.Units.DegreesFahrenheit, "°F" },
            { TableCommon.Units.DegreesRankine, "°R" },
            { TableCommon.Units.Kelvin, "K" },
            { TableCommon.Units.OunceInch, "oz·in" },
            { TableCommon.Units.PoundInch, "lb·in" },
            { TableCommon.Units.PoundFoot, "lb·ft" },
            { TableCommon.Units.Pounds, "lb" },
            { TableCommon.Units.PoundsPerSquareInch, "psi" },
            { TableCommon.Units.NewtonMeter, "N·m" },
            { TableCommon.Units.Newtons, "N" },
            { TableCommon.Units.KilogramForce, "kgf" },
            { TableCommon.Units.Pascals, "Pa" },
            { TableCommon.Units.Atmospheres, "atm" },
            { TableCommon.Units.Bar, "bar" },
            { TableCommon.Units.Gravity, "g" },
            { TableCommon.Units.MetersPerSecondSquared, "m/s²" },
            { TableCommon.Units.MetersPerSecond, "m/s" },
            { TableCommon.Units.Meters, "m" },
            { TableCommon.Units.Microns, "µm" },
            { TableCommon.Units.InchesPerSecondSquared, "in/s²" },
            { TableCommon.Units.InchesPerSecond, "in/s" },
            { TableCommon.Units.Inches, "in" },
            { TableCommon.Units.Mils, "mil" },
            { TableCommon.Units.Strain, "strain" },
            { TableCommon.Units.MilliVolts, "mV" },
            { TableCommon.Units.MilliVoltsPerVolt, "mV/V" },
            { TableCommon.Units.Coulombs, "C" },
            { TableCommon.Units.PicoCoulombs, "pC" },
            { TableCommon.Units.MilliMetersPerSecond, "mm/s" },
            { TableCommon.Units.MilliMeters, "mm" },
            { TableCommon.Units.Db, "dB" },
            { TableCommon.Units.Dbm, "dBm" },
            { TableCommon.Units.DbmPerHertz, "dBm/Hz" },
            { TableCommon.Units.Watts, "W" },
            { TableCommon.Units.PowerLineCycles, "PLC" },
            { TableCommon.Units.AngleDegrees, "°" },
            { TableCommon.Units.Radians, "rad" },
            { TableCommon.Units.RadiansPerSecond, "rad/s" },
            { TableCommon.Units.DegreesPerSecond, "°/s" },
            { TableCommon.Units.Ticks, "ticks" },
            { TableCommon.Units.Farad, "F" },
            { TableCommon.Units.Henry, "H" },
            { TableCommon.Units.Bytes, "B" },
            { TableCommon.Units.Dbc, "dBc" },
            { TableCommon.Units.Ppm, "ppm" },
            { TableCommon.Units.DbmV, "dBmV" },
            { TableCommon.Units.DbuV, "dBµV" },
            { TableCommon.Units.DbV, "dBV" },
            { TableCommon.Units.DbW, "dBW" }
        };

        private IUnitsInformation information;

        private IEnumerable<MetricPrefix> supportedEntryPrefixes;

        /// <summary>
        /// Initializes a new instance of the <see cref="MetricUnits"/> class, shown without a prefix.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public MetricUnits(TableCommon.Units unit)
        {
            string symbol;
            Symbols.TryGetValue(unit, out symbol);
            this.Unit = unit;
            this.Prefix = MetricPrefix.Unit;
            this.information = new UnitsInformation(symbol ?? string.Empty, unit.ToString(), PrefixedUnits.Contains(unit) ? AllPrefixes : NoPrefix);
            this.supportedEntryPrefixes = this.information.SupportedPrefixes;
        }

        /// <summary>
        /// Gets the unit.
        /// </summary>
        public TableCommon.Units Unit { get; private set; }

        /// <summary>
        /// Gets the prefix the values are currently shown in.
        /// </summary>
        public MetricPrefix Prefix { get; private set; }

        /// <inheritdoc />
        public string Units
        {
            get { return this.FormattedUnits; }
        }

        /// <inheritdoc />
        public string BaseUnits
        {
            get { return this.information.UnitSymbol; }
        }

        /// <inheritdoc />
        public string FormattedUnits
        {
            get { return this.HasUnits ? PrefixSymbols[(int)this.Prefix] + this.BaseUnits : string.Empty; }
        }

        /// <summary>
        /// Gets an empty label: only custom units carry one.
        /// </summary>
        public string UnitsLabel
        {
            get { return string.Empty; }
        }

        /// <inheritdoc />
        public IEnumerable<MetricPrefix> SupportedEntryPrefixes
        {
            get { return this.supportedEntryPrefixes; }
        }

        /// <inheritdoc />
        public bool HasUnits
        {
            get { return this.Unit != TableCommon.Units.None; }
        }

        /// <summary>
        /// Gets the factor from a value in the unit to the value in the current prefix (1000 for milli).
        /// </summary>
        public double ValueMultiplier
        {
            get { return Math.Pow(1000, MetricPrefix.Unit - this.Prefix); }
        }

        /// <summary>
        /// Gets the symbol of a prefix ("m" for milli, empty for none).
        /// </summary>
        public static string GetPrefixSymbol(MetricPrefix prefix)
        {
            return PrefixSymbols[(int)prefix];
        }

        /// <summary>
        /// Shows the values in the supported prefix that gives the value one to three digits before the point,
        /// or in the nearest supported one.
        /// </summary>
        /// <param name="value">The value in the unit.</param>
        public void SelectPrefixFor(double value)
        {
            var prefixes = this.supportedEntryPrefixes.ToList();
            if (prefixes.Count == 0)
            {
                this.Prefix = MetricPrefix.Unit;
                return;
            }

            var wanted = MetricPrefix.Unit;
            if (value != 0 && !double.IsNaN(value) && !double.IsInfinity(value))
            {
                wanted += (int)Math.Floor(Math.Floor(Math.Log10(Math.Abs(value))) / 3);
            }

            this.Prefix = prefixes.Where(p => p <= wanted).DefaultIfEmpty(prefixes.Min()).Max();
        }

        /// <inheritdoc />
        public bool Equals(TableCommon.Units other)
        {
            return this.Unit == other;
        }

        /// <inheritdoc />
        public void DeepCopy(IUnits other)
        {
            var metric = (MetricUnits)other;
            this.Unit = metric.Unit;
            this.Prefix = metric.Prefix;
            this.information = metric.information;
            this.supportedEntryPrefixes = metric.supportedEntryPrefixes;
        }

        /// <inheritdoc />
        public IUnits Duplicate()
        {
            var copy = new MetricUnits(this.Unit);
            copy.DeepCopy(this);
            return copy;
        }

        /// <inheritdoc />
        public void UpdateSupportedEntryPrefixes(IEnumerable<MetricPrefix> supportedEntryPrefixes)
        {
            this.supportedEntryPrefixes = supportedEntryPrefixes.ToList();
        }
    }
}
