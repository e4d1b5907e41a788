/*
 * Base for the per-quantity converters. Convert first rescales the value for any difference in
 * metric prefix, then reduces both units to their base units and runs the single matching formula
 * from the subclass's ConverterTable. Both steps look up the same base-unit pair. When the base
 * units are equal, an identity definition stands in for the table, so only the prefix factor
 * applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    public abstract class UnitConverter : IUnitConverter
    {
        /// <summary>
        /// Returned whenever both units reduce to the same base unit, so the value passes through
        /// unchanged. Its Unit.None endpoints are never compared, and its flag is false.
        /// </summary>
        private static readonly UnitConverterDefinition _identityConverter = new UnitConverterDefinition(Unit.None, Unit.None, x => x);

        protected abstract IEnumerable<UnitConverterDefinition> ConverterTable { get; }

        /// <summary>
        /// One table row: a formula from one base unit to another, plus a flag that tells
        /// ConvertPrefix whether the units are reciprocals.
        /// </summary>
        protected class UnitConverterDefinition
        {
            /// <summary>
            /// Shortcut for the usual case in which the units are proportional rather than
            /// reciprocal.
            /// </summary>
            internal UnitConverterDefinition(Unit fromUnits,
                                             Unit toUnits,
                                             Func<double, double> convert) : this(fromUnits, toUnits, convert, false) { }

            internal UnitConverterDefinition(Unit fromUnits,
                                             Unit toUnits,
                                             Func<double, double> convert,
                                             bool unitsInverselyRelated)
            {
                FromUnits = fromUnits;
                ToUnits = toUnits;
                Convert = convert;
                UnitsInverselyRelated = unitsInverselyRelated;
            }

            public bool UnitsInverselyRelated { get; }
            public Unit FromUnits { get; }
            public Unit ToUnits { get; }
            public Func<double, double> Convert { get; }
        }

        /// <summary>
        /// Converts a value measured in units <paramref name="fromUnit"/> to a value measured in units <paramref name="toUnit"/>.
        /// </summary>
        public double Convert(Unit fromUnit, Unit toUnit, double value)
        {
            // Prefix scaling runs on the source value before the base formula, so for reciprocal
            // units the factor ends up inside the reciprocal.
            value = ConvertPrefix(fromUnit, toUnit, value);
            value = InvokeBaseConverter(fromUnit, toUnit, value);
            return value;
        }

        private double ConvertPrefix(Unit fromUnit, Unit toUnit, double value)
        {
            Unit fromPrefix = fromUnit.GetPrefix();
            Unit toPrefix = toUnit.GetPrefix();

            // Equal prefixes cancel, and this step then skips the table lookup entirely.
            if (fromPrefix == toPrefix)
                return value;

            UnitConverterDefinition baseConverter = GetConverterForBaseUnits(fromUnit, toUnit);

            // With a source exponent of −3 and a target exponent of 3, a proportional pair gives
            // −3 − 3 = −6, so 5 becomes 5e-6. A reciprocal pair gives −3 + 3 = 0 instead, because
            // scaling the input up scales the reciprocal output down.
            int fromExponent = MetricUnitsUtility.ExponentForPrefix(fromPrefix);
            int toExponent = MetricUnitsUtility.ExponentForPrefix(toPrefix) *
                             (baseConverter.UnitsInverselyRelated ? 1 : -1);

            int weightedExponent = fromExponent + toExponent;
            return value * Math.Pow(10, weightedExponent);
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
                return _identityConverter;

            // Single throws InvalidOperationException when the table lacks the pair or lists it
            // twice, so each subclass must hold every ordered pair of distinct base units it
            // supports. The table is enumerated again on each call.
            return ConverterTable.Single(c => c.FromUnits == fromBase && c.ToUnits == toBase);
        }

        protected UnitConverter() { }

        /// <summary>
        /// Shared constants for subclasses. NewtonPerKilogramForce and MetersPerSecondSquaredPerG
        /// both hold standard gravity, RadiansPerRevolution is 2π and RadianPerDegree is π / 180.
        /// </summary>
        protected const double InchesPerMeter = 39.37007874015748;
        protected const double NewtonPerKilogramForce = 9.80665;

        protected const double MetersPerSecondSquaredPerG = 9.80665;
        protected const double RadianPerDegree = 0.017453292519943295;
        protected const double RadiansPerRevolution = 6.283185307179586;
        protected const double DegreesPerRevolution = 360.0;
        protected const double PoundsPerKilogram = 2.20462262185;
    }
}
