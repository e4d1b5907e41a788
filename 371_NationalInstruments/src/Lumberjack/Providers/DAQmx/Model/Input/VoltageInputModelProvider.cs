/*
 * Tells the exporting provider framework whether a voltage input model applies, and creates one
 * through VoltageInputModel.Create.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IInputModelProvider))]
    internal sealed class VoltageInputModelProvider : AnalogInputModelProvider
    {
        /// <summary>
        /// Returns true only when the sensor class is Voltage, the datasheet lists the Voltage
        /// measurement type, and the datasheet has at least one voltage range. Failing any one
        /// check returns false; physicalMeasurement is ignored.
        /// </summary>
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.Voltage)
            {
                return false;
            }

            if (!datasheet.SupportedMeasurementTypes.Contains(AIMeasurementType.Voltage))
            {
                return false;
            }

            if (!datasheet.VoltageRanges.Any())
            {
                return false;
            }

            return true;
        }

        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return VoltageInputModel.Create(info);
        }
    }
}
