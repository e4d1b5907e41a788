using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Provider for the Current with Shunt sensor.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class CurrentShuntSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// Gets the SensorClass supported by this provider
        /// </summary>
        public SensorClass SensorClass
        {
            get
            {
                return SensorClass.CurrentShunt;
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
            return CurrentShuntSensorModel.Create(info);
        }

        /// <summary>
        /// Unlike the plain current provider, Temperature and the motion and sound measurements are
        /// not supported here.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements = new List<PhysicalMeasurement>()
        {
            PhysicalMeasurement.Current,
            // All of these use hardware current sensors. They are added explicitly onto the Daq Ai stream and cannot be used
            // For measure current.
            PhysicalMeasurement.Force,
            PhysicalMeasurement.Pressure,
            PhysicalMeasurement.Torque,
            PhysicalMeasurement.Custom
        };
    }
}
