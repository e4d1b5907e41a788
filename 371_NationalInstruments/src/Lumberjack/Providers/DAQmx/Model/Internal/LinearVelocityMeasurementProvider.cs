/*
 * Contributes linear velocity to MEF imports of IPhysicalMeasurementProvider, defaulting to meters
 * per second and converting with the velocity converter.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [Export(typeof(IPhysicalMeasurementProvider))]
    internal sealed class LinearVelocityMeasurementProvider : IPhysicalMeasurementProvider
    {
        public PhysicalMeasurement PhysicalMeasurement
        {
            get { return PhysicalMeasurement.LinearVelocity; }
        }

        public Unit DefaultUnits
        {
            get { return Unit.MetersPerSecond; }
        }

        public IUnitConverter UnitConverter
        {
            get { return VelocityUnitConverter.Instance; }
        }

        public IEnumerable<Unit> SupportedPhysicalUnits
        {
            // A new list is built per read, offering only meters per second and inches per second.
            get { return new List<Unit> { Unit.MetersPerSecond, Unit.InchesPerSecond }; }
        }
    }
}
