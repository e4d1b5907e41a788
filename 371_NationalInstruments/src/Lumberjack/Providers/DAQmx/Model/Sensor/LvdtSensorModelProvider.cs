/*
 * Exported as an ISensorModelProvider for the LVDT sensor class, this provider accepts only the
 * LinearPosition measurement and builds an LvdtSensorModel for it.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor
{
    [Export(typeof(ISensorModelProvider))]
    internal sealed class LvdtSensorModelProvider : ISensorModelProvider
    {
        /// <inheritdoc />
        public SensorClass SensorClass => SensorClass.Lvdt;

        /// <inheritdoc />
        public bool IsSupported(PhysicalMeasurement physicalMeasurement)
        {
            // Any measurement other than LinearPosition gives false, so no other measurement is
            // served by this provider.
            return physicalMeasurement.Equals(PhysicalMeasurement.LinearPosition);
        }

        /// <inheritdoc />
        public SensorModel CreateModel(IElementCreateInfo info)
        {
            return LvdtSensorModel.Create(info);
        }
    }
}
