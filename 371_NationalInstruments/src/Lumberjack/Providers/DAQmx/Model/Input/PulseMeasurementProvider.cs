/*
 * MEF-exported description of the pulse physical measurement. Hertz is both its default unit and
 * its only supported unit, and values are converted with the shared prefix unit converter.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class PulseMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement => PhysicalMeasurement.Pulse;

        public Unit DefaultUnits => Unit.Hertz;

        public IUnitConverter UnitConverter => PrefixUnitConverter.Instance;

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            get
            {
                // A new list is built on each read, so a caller that changes it affects no other
                // caller.
                return new List<Unit>()
                {
                    Unit.Hertz,
                };
            }
        }
    }
}
