/*
 * Contributes pulse width to MEF imports of IPhysicalMeasurementProvider, defaulting to seconds
 * and using the prefix converter; seconds, milliseconds and microseconds differ only by metric
 * prefix.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class PulseWidthMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return PhysicalMeasurement.PulseWidth; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.Seconds; }
        }

        public IUnitConverter UnitConverter
        {
            get { return PrefixUnitConverter.Instance; }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            // A new list is built per read, led by the seconds default.
            get { return new List<Unit> { Unit.Seconds, Unit.MilliSeconds, Unit.MicroSeconds }; }
        }
    }
}
