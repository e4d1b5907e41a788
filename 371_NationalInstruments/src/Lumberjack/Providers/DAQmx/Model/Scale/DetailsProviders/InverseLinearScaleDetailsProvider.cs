/*
 * Reports, through one shared instance, that the sensitivity value, the sensitivity unit and the
 * zeroed y-intercept affect the details of an inverse linear scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class InverseLinearScaleDetailsProvider : ScaleDetailsProvider<InverseLinearScaleModel>
    {
        private InverseLinearScaleDetailsProvider()
        {
        }

        /// <summary>
        /// Built once at type initialization and exposed as IDetailsProvider; the private
        /// constructor prevents any other instance.
        /// </summary>
        public static IDetailsProvider Instance { get; } = new InverseLinearScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(InverseLinearScaleModel model)
        {
            return new List<string>
            {
                SensitivityScalePropertyModel.ValueName,
                SensitivityScalePropertyModel.UnitName,
                ZeroedYInterceptPropertyModel.ValueName
            };
        }
    }
}
