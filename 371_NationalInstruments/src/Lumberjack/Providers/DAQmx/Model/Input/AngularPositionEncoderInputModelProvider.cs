/*
 * Lets composition discover the angular position encoder model. It reports support only for
 * angular position measured by an encoder sensor on a counter whose datasheet lists the angular
 * encoder measurement type, and it builds models through AngularPositionEncoderInputModel.Create.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IInputModelProvider))]
    internal sealed class AngularPositionEncoderInputModelProvider : CounterInputModelProvider
    {
        public override InputModel CreateModel(IElementCreateInfo info) => AngularPositionEncoderInputModel.Create(info);

        /// <summary>
        /// All three conditions must hold. For example, an encoder sensor measuring angular
        /// velocity is rejected here.
        /// </summary>
        public override bool IsSupported(PhysicalMeasurement physicalMeasurement, SensorClass sensorClass, ICounterInputDatasheet datasheet)
            => physicalMeasurement == PhysicalMeasurement.AngularPosition &&
               sensorClass == SensorClass.Encoder &&
               datasheet.SupportedMeasurementTypes.Contains(NationalInstruments.DAQmx.Api.Internal.CIMeasurementType.AngularEncoder);
    }
}
