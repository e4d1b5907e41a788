/*
 * Reports, through one shared instance, that all four calibration points of a two-point scale
 * affect its details: both prescaled values and both scaled values.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class TwoPointScaleDetailsProvider : ScaleDetailsProvider<TwoPointScaleModel>
    {
        private TwoPointScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new TwoPointScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(TwoPointScaleModel model)
        {
            // TwoPointScaleModel.QueryService hands out this provider; the calibration timestamps
            // appear in that model's metadata change list but are not named here.
            return new List<string>
            {
                TwoPointScaleModel.PrescaledMinimumName,
                TwoPointScaleModel.PrescaledMaximumName,
                TwoPointScaleModel.ScaledMinimumName,
                TwoPointScaleModel.ScaledMaximumName,
            };
        }
    }
}
