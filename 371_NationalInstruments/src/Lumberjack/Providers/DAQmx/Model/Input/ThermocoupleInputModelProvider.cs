/*
 * Tells the exporting provider framework whether a thermocouple input model applies, and creates
 * one through ThermocoupleInputModel.Create.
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
    internal sealed class ThermocoupleInputModelProvider : AnalogInputModelProvider
    {
        /// <summary>
        /// Returns true only when the sensor class is Thermocouple, the datasheet lists the
        /// Thermocouple measurement type, and the datasheet has at least one thermocouple range.
        /// The physicalMeasurement argument is not consulted.
        /// </summary>
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.Thermocouple)
            {
                return false;
            }

            if (!datasheet.SupportedMeasurementTypes.Contains(AIMeasurementType.Thermocouple))
            {
                return false;
            }

            if (!datasheet.ThermocoupleRanges.Any())
            {
                return false;
            }

            return true;
        }

        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return ThermocoupleInputModel.Create(info);
        }
    }
}
