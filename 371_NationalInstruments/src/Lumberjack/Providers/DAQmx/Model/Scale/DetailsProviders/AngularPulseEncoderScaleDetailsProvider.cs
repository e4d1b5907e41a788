/*
 * Reports, through one shared instance, that only pulses per revolution affects the details of an
 * angular pulse encoder scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class AngularPulseEncoderScaleDetailsProvider : ScaleDetailsProvider<AngularPulseEncoderScaleModel>
    {
        private AngularPulseEncoderScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new AngularPulseEncoderScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(AngularPulseEncoderScaleModel model)
        {
            // The same one-element array is returned for every model; GetDetails is not
            // overridden, so the details text stays the empty string from ScaleDetailsProvider.
            return new[]
            {
                PulsesPerRevolutionScalePropertyModel.ValueName
            };
        }
    }
}
