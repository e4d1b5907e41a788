using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Specialized converter that applies, for instance,
    ///     <param>Meter</param> to <param>Millimeter</param>
    /// Basically anything that is the same unit by different prefixes.
    /// Current does not include IEC prefixes.
    /// </summary>
    public sealed class PrefixUnitConverter : UnitConverter
    {
        /// <summary>
        /// Return converter table.
        /// </summary>
        protected override IEnumerable<UnitConverterDefinition> ConverterTable { get; } =
            new List<UnitConverterDefinition>();

        /// <summary>
        /// Private, so Instance is the only way to get a converter.
        /// </summary>
        private PrefixUnitConverter()
        {
        }

        /// <summary>
        /// Lazily created single shared instance, built thread-safely on first use of Instance.
        /// </summary>
        private static readonly Lazy<PrefixUnitConverter> _instance = new Lazy<PrefixUnitConverter>(() => new PrefixUnitConverter());

        /// <summary>
        /// Get <see cref="PrefixUnitConverter"/> instance.
        /// </summary>
        /// <returns><see cref="PrefixUnitConverter"/> instance.</returns>
        public static UnitConverter Instance
        {
            get
            {
                return _instance.Value;
            }
        }
    }
}
