/*
 * Registers voltage as a physical measurement through MEF, giving volts as the default unit, a
 * prefix-based unit converter, and millivolts through megavolts as the units a user may choose.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// The Export attribute lets MEF find this class among all IPhysicalMeasurementProvider
    /// implementations without any registration code.
    /// </summary>
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class VoltageMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return PhysicalMeasurement.Voltage; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.Volts; }
        }

        public IUnitConverter UnitConverter
        {
            get { return PrefixUnitConverter.Instance; }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            get
            {
                // Each read builds a new list, so a caller that changes the returned collection
                // does not affect later reads.
                return new List<Unit>
                       {
                           Unit.Millivolts,
                           Unit.Volts,
                           Unit.KiloVolts,
                           Unit.MegaVolts,
                       };
            }
        }
    }
}
