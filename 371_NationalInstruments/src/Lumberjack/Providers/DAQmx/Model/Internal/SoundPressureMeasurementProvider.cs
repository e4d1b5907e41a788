/*
 * Describes sound pressure to the measurement system: exported as an IPhysicalMeasurementProvider,
 * it uses pascals as both the default and the only supported unit and returns PrefixUnitConverter
 * as its converter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Provides methods and properties that support the physical meaurement Sound Pressure.
    /// </summary>
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class SoundPressureMeasurementProvider : IPhysicalMeasurementProvider
    {
        /// <inheritdoc />
        public PhysicalMeasurement PhysicalMeasurement
        {
            get
            {
                return PhysicalMeasurement.SoundPressure;
            }
        }

        #region Unit Support

        /// <inheritdoc />
        public Unit DefaultUnits
        {
            get
            {
                return Unit.Pascals;
            }
        }

        /// <inheritdoc />
        public IUnitConverter UnitConverter
        {
            get
            {
                // Uses the general PrefixUnitConverter rather than PressureUnitConverter, which
                // the plain pressure provider returns.
                return PrefixUnitConverter.Instance;
            }
        }

        /// <inheritdoc />
        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            get
            {
                // A one-entry list built fresh on each read; its single unit matches DefaultUnits,
                // so the default is always a supported unit.
                return new List<Unit>
                {
                    Unit.Pascals
                };
            }
        }

        #endregion
    }
}
