/*
 * Reports, through one shared instance, that only pulses per revolution affects the details of an
 * angular quadrature encoder scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class AngularQuadratureEncoderScaleDetailsProvider : ScaleDetailsProvider<AngularQuadratureEncoderScaleModel>
    {
        private AngularQuadratureEncoderScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new AngularQuadratureEncoderScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(AngularQuadratureEncoderScaleModel model)
        {
            // The model argument is not read, so every quadrature scale reports the same single
            // name, and the inherited details text stays empty.
            return new[]
            {
                PulsesPerRevolutionScalePropertyModel.ValueName
            };
        }
    }
}
