/*
 * Exported description of the Resistance measurement. Its default unit is ohms, it offers ohms and
 * kiloohms, and it converts between them through the shared PrefixUnitConverter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using static NationalInstruments.Lumberjack.Providers.DAQmx.Model.PhysicalMeasurement;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class ResistanceMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return Resistance; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.Ohms; }
        }

        public IUnitConverter UnitConverter
        {
            get { return PrefixUnitConverter.Instance; }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            // A new list is built on every read, so a caller changing it affects no other caller.
            get { return new List<Unit> { Unit.Ohms, Unit.KiloOhms }; }
        }
    }
}
