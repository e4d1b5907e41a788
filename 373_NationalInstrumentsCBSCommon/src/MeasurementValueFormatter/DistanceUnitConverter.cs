using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Perform unit conversion on distance <see cref="Unit"/>. if <see cref="Unit"/> is not distance unit type, an exception will be thrown if user query the conversion.
    /// </summary>
    public sealed class DistanceUnitConverter : UnitConverter
    {
        /// <summary>
        /// Lazily created single shared instance. The 39.37007874015748 in/m factor in the table is
        /// 1 / 0.0254. Micron entries scale by 10^6 through meters, so 1 in = 25400 µm, and 1 m =
        /// 10^6 µm.
        /// </summary>
        private static readonly Lazy<DistanceUnitConverter> _instance = new Lazy<DistanceUnitConverter>(() => new DistanceUnitConverter());

        /// <summary>
        /// Get <see cref="DistanceUnitConverter"/> instance.
        /// </summary>
        /// <returns><see cref="DistanceUnitConverter"/> instance.</returns>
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
                new UnitConverterDefinition(Unit.Meters, Unit.Inches, meter => 39.37007874015748 * meter),
                new UnitConverterDefinition(Unit.Inches, Unit.Meters, inches => inches / 39.37007874015748),
                new UnitConverterDefinition(Unit.Meters, Unit.Microns, meter => meter * 1000000),
                new UnitConverterDefinition(Unit.Microns, Unit.Meters, micron => micron / 1000000),
                new UnitConverterDefinition(Unit.Microns, Unit.Inches, micron => 39.37007874015748 * micron / 1000000),
                new UnitConverterDefinition(Unit.Inches, Unit.Microns, inches => 1000000 * inches / 39.37007874015748)
            };

        /// <summary>
        /// Private, so Instance is the only way to get a converter.
        /// </summary>
        private DistanceUnitConverter()
        {
        }
    }
}
