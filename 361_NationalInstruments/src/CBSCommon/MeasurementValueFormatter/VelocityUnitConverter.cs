using NationalInstruments;
using System;
using System.Collections.Generic;

namespace NationalInstruments.CBSCommon.MeasurementValueFormatter
{
    /// <summary>
    /// Provides methods to convert between Velocity units of different meausre systems (SI, imperial, and custom).
    /// </summary>
    public sealed class VelocityUnitConverter : UnitConverter
    {
        /// <summary>
        /// Lazy's default mode is thread-safe, so only one instance is ever created, on first
        /// access.
        /// </summary>
        private static readonly Lazy<VelocityUnitConverter> _instance = new Lazy<VelocityUnitConverter>(() => new VelocityUnitConverter());

        /// <summary>
        /// Gets the singleton instance of the <see cref="VelocityUnitConverter"/>.
        /// </summary>
        public static UnitConverter Instance
        {
            get { return _instance.Value; }
        }

        private VelocityUnitConverter()
        {
        }

        /// <summary>
        /// The exact inch definition. 1 m/s is 1 / 0.0254, about 39.37 in/s.
        /// </summary>
        private const double MetersPerInch = 0.0254;

        /// <summary>
        /// Provides the table with all the supported conversion.
        /// </summary>
        protected override IEnumerable<UnitConverterDefinition> ConverterTable { get; } = new[]
        {
            new UnitConverterDefinition(Unit.MetersPerSecond, Unit.InchesPerSecond, ms => ms / MetersPerInch),
            new UnitConverterDefinition(Unit.InchesPerSecond, Unit.MetersPerSecond, ins => ins * MetersPerInch)
        };
    }
}
