/*
 * Exported through MEF as an IInputModelProvider that offers LvdtInputModel. IsSupported needs an
 * Lvdt sensor class and a datasheet that lists the Lvdt measurement type, and CreateModel hands
 * the info to LvdtInputModel.Create.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IInputModelProvider))]
    internal sealed class LvdtInputModelProvider : AnalogInputModelProvider
    {
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.Lvdt)
                return false;

            var supportedMeasurementTypes = datasheet.SupportedMeasurementTypes;
            // Both the sensor class and the datasheet measurement list must match; otherwise the
            // provider declines.
            if (!supportedMeasurementTypes.Contains(AIMeasurementType.Lvdt))
                return false;

            return true;
        }

        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return LvdtInputModel.Create(info);
        }
    }
}
