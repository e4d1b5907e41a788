/*
 * Reports, through one shared instance, that the gage factor, the gage type and the Poisson ratio
 * affect the details of a strain scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class StrainScaleDetailsProvider : ScaleDetailsProvider<StrainScaleModel>
    {
        private StrainScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new StrainScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(StrainScaleModel model)
        {
            // The names come from StrainScaleModel's own property-name constants, and the list is
            // the same for every model.
            return new List<string>
            {
                StrainScaleModel.GageFactorName,
                StrainScaleModel.GageTypeName,
                StrainScaleModel.PoissonRatioName
            };
        }
    }
}
