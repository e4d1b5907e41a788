using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    /// <summary>
    /// Provider for the Bridge sensor.
    /// </summary>
    [Export(typeof(ISensorModelProvider))]
    internal sealed class BridgeSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// Gets the SensorClass supported by this provider
        /// </summary>
        public SensorClass SensorClass
        {
            get
            {
                return SensorClass.Bridge;
            }
        }

        /// <summary>
        /// Gets whether this provider supports the particular MeasurementType
        /// </summary>
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Looks up the public static list below, so it also serves as the filter for what this
            // provider has implemented.
            return SupportedPhysicalMeasurements.Contains(physicalMeasurement);
        }

        /// <summary>
        /// Creates a SensorModel for the particular class
        /// </summary>
        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return BridgeSensorModel.Create(info);
        }

        /// <summary>
        /// The measurement types that the current sensor supports, this will be used to filter out the measurement types
        /// that a particular sensor provider failed to implement.
        /// </summary>
        public static readonly IList<PhysicalMeasurement> SupportedPhysicalMeasurements = new List<PhysicalMeasurement>()
        {
            PhysicalMeasurement.Force,
            PhysicalMeasurement.Pressure,
            PhysicalMeasurement.Torque,
            PhysicalMeasurement.Custom
        };
    }
}
