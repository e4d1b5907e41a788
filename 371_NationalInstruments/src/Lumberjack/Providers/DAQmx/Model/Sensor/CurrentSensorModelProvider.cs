using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Provider for the Current sensor.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class CurrentSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// Gets the SensorClass supported by this provider
        /// </summary>
        public SensorClass SensorClass
        {
            get
            {
                return SensorClass.Current;
            }
        }

        /// <summary>
        /// Gets whether this provider supports the particular MeasurementType
        /// </summary>
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            return _supportedPhysicalMeasurements.Contains(physicalMeasurement);
        }

        /// <summary>
        /// Creates a SensorModel for the particular class
        /// </summary>
        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return CurrentSensorModel.Create(info);
        }

        /// <summary>
        /// Current and Temperature are listed here but are missing from the shunt provider, which
        /// lists Current only and not Temperature.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>()
        {
            PhysicalMeasurement.Current,
            PhysicalMeasurement.Temperature,
            // All of these use hardware current sensors. They are added explicitly onto the Daq Ai stream and cannot be used
            // For measure current. 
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
    }

}
