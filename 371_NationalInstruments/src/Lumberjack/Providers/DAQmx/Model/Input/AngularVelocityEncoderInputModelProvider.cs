/*
 * Exports the angular velocity encoder model to composition. It supplies only the physical
 * measurement, the counter measurement type and the factory, and the EncoderInputModelProvider
 * base uses these values to decide support.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input
{
    [Export(typeof(IInputModelProvider))]
    internal sealed class AngularVelocityEncoderInputModelProvider : EncoderInputModelProvider
    {
        protected override PhysicalMeasurement SupportedPhysicalMeasurement => PhysicalMeasurement.AngularVelocity;
        /// <summary>
        /// The counter datasheet must list the angular velocity encoder measurement type for this
        /// provider to apply.
        /// </summary>
        protected override CIMeasurementType SupportedMeasurementType => CIMeasurementType.VelocityAngularEncoder;
        public override InputModel CreateModel(IElementCreateInfo info) => AngularVelocityEncoderInputModel.Create(info);
    }
}
