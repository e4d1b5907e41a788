/*
 * Exported as an ISensorModelProvider for the edge-counter sensor class, this provider accepts the
 * Pulse and Custom physical measurements and rejects all others. For an accepted measurement it
 * builds an EdgeCounterSensorModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    [Export(typeof(ISensorModelProvider))]
    internal sealed class EdgeCounterSensorModelProvider : ISensorModelProvider
    {
        /// <summary>
        /// The list is fixed when the provider is constructed and is only read afterwards, by
        /// IsSupported.
        /// </summary>
        private readonly IList<PhysicalMeasurement> _supportedPhysicalMeasurements =
            new List<PhysicalMeasurement>
                {
                    // Edge Counter supports Count and Frequency. Frequency is expressed in Hz 
                    // (which is a pulse/s).
                    PhysicalMeasurement.Pulse
                    , PhysicalMeasurement.Custom
                };

        /// <inheritdoc />
        public SensorClass SensorClass => SensorClass.EdgeCounter;

        /// <inheritdoc />
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Membership is checked with the list's Contains, so the PhysicalMeasurement equality
            // decides the match.
            return _supportedPhysicalMeasurements.Contains(physicalMeasurement);
        }

        /// <inheritdoc />
        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return EdgeCounterSensorModel.Create(info);
        }
    }
}
