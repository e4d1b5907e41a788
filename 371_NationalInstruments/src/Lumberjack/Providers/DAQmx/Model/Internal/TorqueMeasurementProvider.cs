/*
 * Publishes torque to MEF as an IPhysicalMeasurementProvider, reporting newton-meters as the
 * default unit, a shared torque converter and three supported units.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class TorqueMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return Model.PhysicalMeasurement.Torque; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.NewtonMeter; }
        }

        public IUnitConverter UnitConverter
        {
            get
            {
                return TorqueUnitConverter.Instance;
            }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            get
            {
                // Each get builds a new list, and it includes the default NewtonMeter, so the
                // default unit is always among the supported ones.
                return new List<Unit>()
                    {
                        Unit.OunceInch,
                        Unit.NewtonMeter,
                        Unit.PoundFoot
                    };
            }
        }
    }
}
