/*
 * Decides whether a current input model fits a sensor and device, and creates it. A request passes
 * only when the sensor class is Current or CurrentShunt, the datasheet lists current measurement,
 * and the matching shunt location is supported: Internal for Current, External for CurrentShunt.
 * For example, a device that lists only Internal accepts Current but rejects CurrentShunt.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    /// <summary>
    /// Exported so the composition host can find it among the other IInputModelProvider
    /// implementations.
    /// </summary>
    [Export(typeof(IInputModelProvider))]
    internal sealed class CurrentInputModelProvider : AnalogInputModelProvider
    {
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.Current && sensorClass != SensorClass.CurrentShunt)
            {
                return false;
            }

            if (!datasheet.SupportedMeasurementTypes.Contains(AIMeasurementType.Current))
            {
                return false;
            }

            // User Selected the Plain Current Sensor. Current Sensor Class supports the internal location
            if (sensorClass == SensorClass.Current &&
                datasheet.SupportedShuntResistorLocations.Contains(CurrentShuntResistorLocation1.Internal))
            {
                return true;
            }

            // If the user has chosen a shunt resistor, the external shunt resistor location must be supported.
            if (sensorClass == SensorClass.CurrentShunt &&
                datasheet.SupportedShuntResistorLocations.Contains(CurrentShuntResistorLocation1.External))
            {
                return true;
            }

            // Reached when the sensor class is valid but its required shunt location is missing
            // from the datasheet.
            return false;
        }

        public override InputModel CreateModel(IElementCreateInfo info)
        {
            // Delegates to the model's factory, the same one the XML parser uses.
            return CurrentInputModel.Create(info);
        }
    }
}
