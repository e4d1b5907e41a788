/*
 * Describes strain to the measurement system: exported as an IPhysicalMeasurementProvider, it
 * defaults to Unit.Strain, offers strain and microstrain, and returns PrefixUnitConverter as its
 * converter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Provides methods and properties that support the physical meaurement Strain.
    /// </summary>
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class StrainMeasurementProvider : IPhysicalMeasurementProvider
    {
        /// <inheritdoc />
        public PhysicalMeasurement PhysicalMeasurement
        {
            get
            {
                return PhysicalMeasurement.Strain;
            }
        }

        #region Unit Support

        /// <inheritdoc />
        public Unit DefaultUnits
        {
            get
            {
                // The default is the first supported unit, plain strain rather than microstrain.
                return Unit.Strain;
            }
        }

        /// <inheritdoc />
        public IUnitConverter UnitConverter
        {
            get
            {
                return PrefixUnitConverter.Instance;
            }
        }

        /// <inheritdoc />
        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            get
            {
                // Built anew on each read, so edits to a returned list do not carry over;
                // Unit.Strain and Unit.MicroStrain are the two units offered.
                return new List<Unit>
                {
                    Unit.Strain,
                    Unit.MicroStrain
                };
            }
        }

        #endregion
    }
}
