/*
 * Contributes linear position to MEF imports of IPhysicalMeasurementProvider, defaulting to
 * millimeters and converting with the distance converter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class LinearPositionMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return PhysicalMeasurement.LinearPosition; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.MilliMeters; }
        }

        public IUnitConverter UnitConverter
        {
            get { return DistanceUnitConverter.Instance; }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            // A new list is built per read, mixing metric units with inches and mils; the
            // millimeter default is among them.
            get { return new List<Unit>{ Unit.Meters, Unit.MilliMeters, Unit.MicroMeters, Unit.Inches, Unit.Mils}; }
        }
    }
}
