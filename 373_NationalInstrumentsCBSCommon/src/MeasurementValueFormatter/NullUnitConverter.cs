using System;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// <see cref="NullUnitConverter"/> always return value as-is, regardless of the from and to given <see cref="Unit"/>.
    /// </summary>
    public sealed class NullUnitConverter : IUnitConverter
    {
        /// <summary>
        /// Lazily created single shared instance. This class implements IUnitConverter directly
        /// rather than through a table.
        /// </summary>
        private static readonly Lazy<NullUnitConverter> _instance = new Lazy<NullUnitConverter>(() => new NullUnitConverter());

        private NullUnitConverter()
        {
        }

        /// <summary>
        /// Get <see cref="NullUnitConverter"/> instance.
        /// </summary>
        /// <returns><see cref="NullUnitConverter"/> instance.</returns>
        public static IUnitConverter Instance
        {
            get
            {
                return _instance.Value;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// <see cref="NullUnitConverter"/> always return value as-is, regardless of the from and to given <see cref="Unit"/>.
        /// </summary>
        public double Convert(Unit fromUnit, Unit toUnit, double value)
        {
            // Both units are ignored, so 5 m converted to inches still returns 5, and NaN or
            // infinity pass through unchanged.
            return value;
        }
    }
}
