/*
 * Reports, through one shared instance, that the slope value, the slope unit and the zeroed
 * y-intercept affect the details of a linear scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class LinearScaleDetailsProvider : ScaleDetailsProvider<LinearScaleModel>
    {
        private LinearScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new LinearScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(LinearScaleModel model)
        {
            // The names are fixed: the model argument is not read, and GetDetails stays the
            // inherited empty string.
            return new List<string>
            {
                SlopeScalePropertyModel.ValueName,
                SlopeScalePropertyModel.UnitName,
                ZeroedYInterceptPropertyModel.ValueName
            };
        }
    }
}
