/*
 * Reports, through one shared instance, that the value per pulse and its unit affect the details
 * of a linear pulse encoder scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class LinearPulseEncoderScaleDetailsProvider : ScaleDetailsProvider<LinearPulseEncoderScaleModel>
    {
        private LinearPulseEncoderScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new LinearPulseEncoderScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(LinearPulseEncoderScaleModel model)
        {
            // The list is identical for every model, and the inherited GetDetails keeps the
            // details text empty.
            return new List<string>
            {
                ValuePerPulsePropertyModel.ValueName,
                ValuePerPulsePropertyModel.UnitName
            };
        }
    }
}
