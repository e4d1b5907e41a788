using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Perform unit conversion on angular velocity <see cref="Unit"/>. if <see cref="Unit"/> is not angular velocity unit type, an exception will be thrown if user query the conversion.
    /// </summary>
    public sealed class AngularVelocityUnitConverter : UnitConverter
    {
        #region constants
        /// <summary>
        /// Turns per-second rates into per-minute ones. For example, 2π rad/s × 60 / 2π = 60 rpm,
        /// and 6 °/s × 60 / 360 = 1 rpm. The reverse entries divide by the same factor.
        /// </summary>
        private const double SecondsPerMinute = 60.0;
        #endregion

        /// <summary>
        /// Lazily created single shared instance, built thread-safely on first use of Instance.
        /// </summary>
        private static readonly Lazy<AngularVelocityUnitConverter> _instance = new Lazy<AngularVelocityUnitConverter>(() => new AngularVelocityUnitConverter());

        /// <summary>
        /// Get <see cref="AngularVelocityUnitConverter"/> instance.
        /// </summary>
        /// <returns><see cref="AngularVelocityUnitConverter"/> instance.</returns>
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
                new UnitConverterDefinition(Unit.RadiansPerSecond, Unit.DegreesPerSecond, g => g / (Math.PI / 180)),
                new UnitConverterDefinition(Unit.DegreesPerSecond, Unit.RadiansPerSecond, g => g * (Math.PI / 180)),
                new UnitConverterDefinition(Unit.RadiansPerSecond, Unit.RevolutionsPerMinute, g => g * SecondsPerMinute / (Math.PI * 2.0)),
                new UnitConverterDefinition(Unit.DegreesPerSecond, Unit.RevolutionsPerMinute, g => g * SecondsPerMinute / 360.0),
                new UnitConverterDefinition(Unit.RevolutionsPerMinute, Unit.RadiansPerSecond, g => g * (Math.PI * 2.0) / SecondsPerMinute),
                new UnitConverterDefinition(Unit.RevolutionsPerMinute, Unit.DegreesPerSecond, g => g * 360.0 / SecondsPerMinute)
            };

        /// <summary>
        /// Private, so Instance is the only way to get a converter.
        /// </summary>
        private AngularVelocityUnitConverter()
        {
        }
    }
}
