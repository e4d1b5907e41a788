/*
 * Exports a provider for the linear velocity encoder model. It names linear velocity and the
 * velocity linear encoder counter type and leaves IsSupported to EncoderInputModelProvider.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IInputModelProvider))]
    internal sealed class LinearVelocityEncoderInputModelProvider : EncoderInputModelProvider
    {
        protected override PhysicalMeasurement SupportedPhysicalMeasurement => PhysicalMeasurement.LinearVelocity;

        protected override CIMeasurementType SupportedMeasurementType => CIMeasurementType.VelocityLinearEncoder;

        /// <summary>
        /// Hands XML creation to the model's factory, which initializes the new model from the
        /// element info.
        /// </summary>
        public override InputModel CreateModel(IElementCreateInfo info) => LinearVelocityEncoderInputModel.Create(info);
    }
}
