/*
 * Reports, through one shared instance, that the sensitivity value and its unit affect the details
 * of a dynamic sensitivity scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class DynamicSensitivityScaleDetailsProvider : ScaleDetailsProvider<DynamicSensitivityScaleModel>
    {
        private DynamicSensitivityScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new DynamicSensitivityScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(DynamicSensitivityScaleModel model)
        {
            // A fresh list is built on each call with the same two names; the details string
            // itself stays empty, inherited from ScaleDetailsProvider.
            return new List<string>
            {
                SensitivityScalePropertyModel.ValueName,
                SensitivityScalePropertyModel.UnitName
            };
        }
    }
}
