/*
 * Describes pressure to the measurement system: it is exported as an IPhysicalMeasurementProvider
 * through MEF composition, names pounds per square inch as the default unit, hands conversion to
 * the shared PressureUnitConverter and lists the five units offered.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Provides methods and properties that support the physical meaurement Pressure.
    /// </summary>
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class PressureMeasurementProvider : IPhysicalMeasurementProvider
    {
        /// <inheritdoc />
        public PhysicalMeasurement PhysicalMeasurement
        {
            get
            {
                return PhysicalMeasurement.Pressure;
            }
        }

        #region Unit Support

        /// <inheritdoc />
        public Unit DefaultUnits
        {
            get
            {
                // The default is also the first entry of SupportedPhysicalUnits, so it is always
                // one of the offered units.
                return Unit.PoundsPerSquareInch;
            }
        }

        /// <inheritdoc />
        public IUnitConverter UnitConverter
        {
            get
            {
                return PressureUnitConverter.Instance;
            }
        }

        /// <inheritdoc />
        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            get
            {
                // A new list is built on every read, so a caller that changes it does not alter
                // later results.
                return new List<Unit>
                {
                    Unit.PoundsPerSquareInch,
                    Unit.KiloPsi,
                    Unit.MegaPascals,
                    Unit.Pascals,
                    Unit.FootOfWater
                };
            }
        }

        #endregion
    }
}
