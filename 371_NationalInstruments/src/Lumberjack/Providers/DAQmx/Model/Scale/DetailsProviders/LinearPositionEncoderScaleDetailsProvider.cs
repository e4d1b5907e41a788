/*
 * Reports, through one shared instance, the four properties that affect the details of a linear
 * position encoder scale: the resettable initial value, its reset count, and the value per pulse
 * with its unit.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class LinearPositionEncoderScaleDetailsProvider : ScaleDetailsProvider<LinearPositionEncoderScaleModel>
    {
        private LinearPositionEncoderScaleDetailsProvider()
        {
        }

        public static IDetailsProvider Instance { get; } = new LinearPositionEncoderScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(LinearPositionEncoderScaleModel model)
        {
            // A new list is returned on each call, with the same names whatever the model holds.
            return new List<string>
            {
                ResettableInitialValueScalePropertyModel.ValueName,
                ResettableInitialValueScalePropertyModel.ResetValueCountName,
                ValuePerPulsePropertyModel.ValueName,
                ValuePerPulsePropertyModel.UnitName,
            };
        }
    }
}
