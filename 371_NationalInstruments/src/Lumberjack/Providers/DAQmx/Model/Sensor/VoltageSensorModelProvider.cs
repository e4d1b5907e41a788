/*
 * Exported sensor model provider for the voltage sensor class. IsSupported checks a fixed list of
 * thirteen physical measurements, and CreateModel builds a voltage sensor through its Create
 * factory.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Provides voltage sensor models.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class VoltageSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// The list includes Temperature and Custom, so a temperature channel is accepted here as
        /// well as by the thermocouple provider. Membership is tested with Contains.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>
        {
            PhysicalMeasurement.Voltage,
            PhysicalMeasurement.Current,
            PhysicalMeasurement.Temperature,
            PhysicalMeasurement.Force,
            PhysicalMeasurement.Pressure,
            PhysicalMeasurement.Torque,
            PhysicalMeasurement.Acceleration,
            PhysicalMeasurement.SoundPressure,
            PhysicalMeasurement.LinearVelocity,
            PhysicalMeasurement.LinearPosition,
            PhysicalMeasurement.AngularPosition,
            PhysicalMeasurement.AngularVelocity,
            PhysicalMeasurement.Custom
        };

        public SensorClass SensorClass
        {
            get { return SensorClass.Voltage; }
        }

        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            return _supportedPhysicalMeasurements.Contains(physicalMeasurement);
        }

        public SensorModel CreateModel(IElementCreateInfo info)
        {
            // The element create info passes straight through; this provider adds no setup of its
            // own.
            return VoltageSensorModel.Create(info);
        }
    }
}
