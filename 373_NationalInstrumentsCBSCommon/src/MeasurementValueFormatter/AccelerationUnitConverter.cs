using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Perform unit conversion on acceleration <see cref="Unit"/>. if <see cref="Unit"/> is not acceleration unit type, an exception will be thrown if user query the conversion.
    /// </summary>
    public sealed class AccelerationUnitConverter : UnitConverter
    {
        #region static fields
        /// <summary>
        /// Standard gravity divided by one inch in meters: 9.80665 / 0.0254 = 386.0885826771653
        /// in/s² per g. For example, 2 g gives 772.18 in/s² or 19.6133 m/s².
        /// </summary>
        private const double InchesPerSecondSquaredPerG = 386.08858267716533d;
        /// <summary>
        /// One inch is exactly 0.0254 m, so 100 in/s² = 2.54 m/s².
        /// </summary>
        private const double MetersPerSecond2PerInchesPerSecond2 = 0.0254;
        #endregion

        /// <summary>
        /// Lazy builds the single shared instance on first use of Instance, and its default mode is
        /// thread-safe.
        /// </summary>
        private static readonly Lazy<AccelerationUnitConverter> _instance = new Lazy<AccelerationUnitConverter>(() => new AccelerationUnitConverter());

        /// <summary>
        /// Get <see cref="AccelerationUnitConverter"/> instance.
        /// </summary>
        /// <returns><see cref="AccelerationUnitConverter"/> instance.</returns>
        public static UnitConverter Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <summary>
        /// Return converter table.
        /// </summary>
        protected override IEnumerable<UnitConverterDefinition> ConverterTable { get; } = 
            new UnitConverterDefinition[]
            {
                new UnitConverterDefinition(Unit.Gravity , Unit.InchesPerSecondSquared, g => InchesPerSecondSquaredPerG * g),
                new UnitConverterDefinition(Unit.Gravity, Unit.MetersPerSecondSquared, g => 9.80665 * g),
                new UnitConverterDefinition(Unit.InchesPerSecondSquared, Unit.Gravity, inPerS2 => inPerS2 / InchesPerSecondSquaredPerG),
                new UnitConverterDefinition(Unit.InchesPerSecondSquared, Unit.MetersPerSecondSquared, inPerS2 => MetersPerSecond2PerInchesPerSecond2 * inPerS2),
                new UnitConverterDefinition(Unit.MetersPerSecondSquared, Unit.Gravity, mPerS2 => mPerS2 / 9.80665),
                new UnitConverterDefinition(Unit.MetersPerSecondSquared, Unit.InchesPerSecondSquared, mPerS2 => mPerS2 / MetersPerSecond2PerInchesPerSecond2)
            };

        /// <summary>
        /// Private, so Instance is the only way to get a converter.
        /// </summary>
        private AccelerationUnitConverter()
        {
        }
    }
}
