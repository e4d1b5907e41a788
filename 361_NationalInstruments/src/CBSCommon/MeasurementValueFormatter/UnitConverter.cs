using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Subclasses supply a ConverterTable keyed on base units only. Prefix scaling is done here, so
    /// the table never needs entries for prefixed units.
    /// </summary>
    public abstract class UnitConverter : IUnitConverter
    {
        /// <summary>
        /// Returned whenever both units share a base unit. It is not inversely related, so prefix
        /// exponents are subtracted in the normal way.
        /// </summary>
        private static readonly UnitConverterDefinition _identityConverter = new UnitConverterDefinition(Unit.None, Unit.None, x => x);

        protected const double InchesPerMeter = 39.37007874015748;

        protected const double NewtonPerKilogramForce = 9.80665;

        protected const double MetersPerSecondSquaredPerG = 9.80665;

        protected const double RadianPerDegree = 0.017453292519943295;

        protected const double RadiansPerRevolution = 6.283185307179586;

        protected const double DegreesPerRevolution = 360d;

        protected const double PoundsPerKilogram = 2.20462262185;

        /// <summary>
        ///   Converts the specified value in the specified units to localized units.
        ///   This function also handle converting Unit with SI prefix. 
        ///   For example if 1 -> 0.0001 for Watts -> Microwatts conversion.
        /// </summary>
        /// <param name="fromUnit">A<see cref="Unit" /> identifying the type of measurement <paramref name="value" /> represents.</param>
        /// <param name="toUnit">A <see cref="Unit" /> identifying the output units for this conversion.</param>
        /// <param name="value">The value to convert from <paramref name="fromUnit" /> to <paramref name="toUnit" />.</param>
        /// <returns>The converted value.</returns>
        public double Convert(Unit fromUnit, Unit toUnit, double value)
        {
            // Both steps look up the same base converter. Prefix scaling uses only its
            // UnitsInverselyRelated flag, and the base step applies its function.
            value = ConvertPrefix(fromUnit, toUnit, value);
            value = InvokeBaseConverter(fromUnit, toUnit, value);
            return value;
        }

        private double ConvertPrefix(Unit fromUnit, Unit toUnit, double value)
        {

            Unit fromPrefix = fromUnit.GetPrefix();
            Unit toPrefix = toUnit.GetPrefix();
            // With equal prefixes no lookup happens, so this path cannot throw for a base pair
            // that is missing from the table.
            if (fromPrefix == toPrefix)
            {
                return value;
            }

            UnitConverterDefinition baseConverter = GetConverterForBaseUnits(fromUnit, toUnit);
            int fromExponent = MetricUnitsUtility.ExponentForPrefix(fromPrefix);
            // The target exponent is negated unless the units are inversely related. Example: 1 W
            // to microwatts gives 0 + (-6 * -1) = 6, so the result is 1e6.
            int toExponent = MetricUnitsUtility.ExponentForPrefix(toPrefix) * (baseConverter.UnitsInverselyRelated ? 1 : -1);
            int conversionExponent = fromExponent + toExponent;
            return value * Math.Pow(10.0, conversionExponent);
        }

        private double InvokeBaseConverter(Unit fromUnit, Unit toUnit, double value)
        {
            UnitConverterDefinition baseConverter = GetConverterForBaseUnits(fromUnit, toUnit);
            return baseConverter.Convert(value);
        }
        private UnitConverterDefinition GetConverterForBaseUnits(Unit fromUnit, Unit toUnit)
        {
            Unit fromBase = fromUnit.GetBaseUnits();
            Unit toBase = toUnit.GetBaseUnits();

            if (fromBase == toBase)
            {
                return _identityConverter;
            }

            // Single throws InvalidOperationException when no entry matches or more than one does.
            // The table must hold exactly one definition for each direction.
            return ConverterTable.Single(c => c.FromUnits == fromBase && c.ToUnits == toBase);
        }

        /// <summary>
        ///   Provides the table with all the supported conversion.
        /// </summary>
        protected abstract IEnumerable<UnitConverterDefinition> ConverterTable { get; }

        /// <summary>
        /// One directed conversion between two base units. The reverse direction needs its own
        /// instance.
        /// </summary>
        protected class UnitConverterDefinition
        {
            internal UnitConverterDefinition(Unit fromUnits, Unit toUnits, Func<double, double> convert)
                : this(fromUnits, toUnits, convert, false)
            {
            }

            internal UnitConverterDefinition(Unit fromUnits, Unit toUnits, Func<double, double> convert, bool unitsInverselyRelated)
            {
                FromUnits = fromUnits;
                ToUnits = toUnits;
                Convert = convert;
                UnitsInverselyRelated = unitsInverselyRelated;
            }

            /// <summary>
            /// When true, the target prefix exponent is added rather than subtracted during prefix
            /// scaling.
            /// </summary>
            public bool UnitsInverselyRelated { get; }

            /// <summary>
            ///   The unit to convert from.
            /// </summary>
            public Unit FromUnits { get; }

            /// <summary>
            ///   The unit to convert to.
            /// </summary>
            public Unit ToUnits { get; }

            /// <summary>
            ///   Provides the conversion between <see cref="FromUnits" /> and <see cref="ToUnits" />.
            /// </summary>
            public Func<double, double> Convert { get; }
        }
    }
}
