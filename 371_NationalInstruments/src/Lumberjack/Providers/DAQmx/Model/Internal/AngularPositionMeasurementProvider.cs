/*
 * Contributes the angular position measurement to MEF imports of IPhysicalMeasurementProvider,
 * with degrees as the default unit and the angle unit converter for switching units.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class AngularPositionMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return PhysicalMeasurement.AngularPosition; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.AngleDegrees; }
        }

        public IUnitConverter UnitConverter
        {
            get { return AngleUnitConverter.Instance; }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            // A fresh list is built on every read, holding the default degrees plus radians, so
            // one caller cannot alter another caller's copy.
            get { return new List<Unit>{ Unit.AngleDegrees, Unit.Radians}; }
        }
    }
}
