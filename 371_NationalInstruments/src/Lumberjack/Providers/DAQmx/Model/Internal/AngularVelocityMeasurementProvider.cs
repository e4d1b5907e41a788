/*
 * Contributes the angular velocity measurement to MEF imports of IPhysicalMeasurementProvider,
 * with revolutions per minute as the default unit and the angular velocity converter for the other
 * units.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class AngularVelocityMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return PhysicalMeasurement.AngularVelocity; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.RevolutionsPerMinute; }
        }

        public IUnitConverter UnitConverter
        {
            get { return AngularVelocityUnitConverter.Instance; }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            // A new list is built per read: the RPM default first, then degrees and radians per
            // second.
            get { return new List<Unit>{ Unit.RevolutionsPerMinute, Unit.DegreesPerSecond, Unit.RadiansPerSecond}; }
        }
    }
}
