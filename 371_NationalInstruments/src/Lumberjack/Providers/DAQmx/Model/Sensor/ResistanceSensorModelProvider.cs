/*
 * Exported as an ISensorModelProvider for the resistance sensor class, this provider accepts only
 * the Resistance measurement and builds a ResistanceSensorModel for it.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    [Export(typeof(ISensorModelProvider))]
    internal sealed class ResistanceSensorModelProvider : ISensorModelProvider
    {
        /// <inheritdoc />
        public SensorClass SensorClass => SensorClass.Resistance;

        /// <inheritdoc />
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Any measurement other than Resistance gives false, so no other measurement is served
            // by this provider.
            return physicalMeasurement.Equals(PhysicalMeasurement.Resistance);
        }

        /// <inheritdoc />
        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return ResistanceSensorModel.Create(info);
        }
    }
}
