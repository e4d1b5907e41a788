using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Perform unit conversion on angular <see cref="Unit"/>. if <see cref="Unit"/> is not angular unit type, an exception will be thrown if user query the conversion.
    /// </summary>
    public sealed class AngleUnitConverter : UnitConverter
    {
        /// <summary>
        /// Lazily created single shared instance. The table lists each unit pair in both
        /// directions, for example π rad → 180°, 90° → 0.25 rev, and 1 rev → 2π rad. Dividing by
        /// π/180 is the same as multiplying by 180/π.
        /// </summary>
        private static readonly Lazy<AngleUnitConverter> _instance = new Lazy<AngleUnitConverter>(() => new AngleUnitConverter());

        /// <summary>
        /// Get <see cref="AngleUnitConverter"/> instance.
        /// </summary>
        /// <returns><see cref="AngleUnitConverter"/> instance.</returns>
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
                new UnitConverterDefinition(Unit.Radians, Unit.AngleDegrees, radian => radian / (Math.PI / 180)),
                new UnitConverterDefinition(Unit.AngleDegrees ,Unit.Radians, degree => degree * (Math.PI / 180)),
                new UnitConverterDefinition(Unit.AngleDegrees, Unit.Revolutions, degree => degree / 360d),
                new UnitConverterDefinition(Unit.Revolutions, Unit.AngleDegrees, revolutions => revolutions * 360d),
                new UnitConverterDefinition(Unit.Radians, Unit.Revolutions, radian => radian / (Math.PI * 2.0)),
                new UnitConverterDefinition(Unit.Revolutions, Unit.Radians, revolutions => revolutions * (Math.PI * 2.0))
            };

        /// <summary>
        /// Private, so Instance is the only way to get a converter.
        /// </summary>
        private AngleUnitConverter()
        {
        }
    }
}
