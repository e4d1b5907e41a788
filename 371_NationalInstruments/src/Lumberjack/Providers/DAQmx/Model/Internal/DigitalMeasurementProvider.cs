/*
 * Exported through MEF as the provider for the digital physical measurement, which has no units:
 * Unit.None is both the default and the only supported unit, and conversion goes through the
 * shared PrefixUnitConverter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class DigitalMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement => PhysicalMeasurement.Digital;

        public Unit DefaultUnits => Unit.None;

        public IEnumerable<Unit> SupportedPhysicalUnits => new List<Unit>
        {
            Unit.None
        };

        public IUnitConverter UnitConverter => PrefixUnitConverter.Instance;
    }
}
