/*
 * Contributes the frequency measurement to MEF imports of IPhysicalMeasurementProvider, defaulting
 * to hertz and using the prefix converter; the offered units, megahertz, kilohertz and hertz,
 * differ only by metric prefix.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class FrequencyMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return PhysicalMeasurement.Frequency; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.Hertz; }
        }

        public IUnitConverter UnitConverter
        {
            get { return PrefixUnitConverter.Instance; }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            // A new list is built per read; hertz, the default, is last.
            get { return new List<Unit>{ Unit.MegaHertz, Unit.KiloHertz, Unit.Hertz}; }
        }
    }
}
