/*
 * Exported through MEF as an IInputModelProvider that offers RvdtInputModel. IsSupported needs an
 * Rvdt sensor class and a datasheet that lists the Rvdt measurement type, and CreateModel hands
 * the info to RvdtInputModel.Create.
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
    internal sealed class RvdtInputModelProvider : AnalogInputModelProvider
    {
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, IAnalogInputDatasheet datasheet)
        {
            if (sensorClass != SensorClass.Rvdt)
                return false;

            var supportedMeasurementTypes = datasheet.SupportedMeasurementTypes;
            // Both the sensor class and the datasheet measurement list must match; otherwise the
            // provider declines.
            if (!supportedMeasurementTypes.Contains(AIMeasurementType.Rvdt))
                return false;

            return true;
        }

        public override InputModel CreateModel(IElementCreateInfo info)
        {
            return RvdtInputModel.Create(info);
        }
    }
}
