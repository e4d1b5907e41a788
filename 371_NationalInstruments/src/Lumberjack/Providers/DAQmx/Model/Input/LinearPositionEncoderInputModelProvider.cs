/*
 * Offers the linear position encoder model to the input-model lookup and decides when it applies.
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
    internal sealed class LinearPositionEncoderInputModelProvider : CounterInputModelProvider
    {
        public override InputModel CreateModel(IElementCreateInfo info) => LinearPositionEncoderInputModel.Create(info);

        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, ICounterInputDatasheet datasheet)
        {
            // All three conditions must hold: a linear position measurement, an encoder sensor,
            // and a datasheet listing the linear encoder counter type. Any other combination
            // returns false.
            return physicalMeasurement == PhysicalMeasurement.LinearPosition &&
                   sensorClass == SensorClass.Encoder &&
                   datasheet.SupportedMeasurementTypes.Contains(CIMeasurementType.LinearEncoder);
        }
    }
}
