/*
 * Reports, through one shared instance, which properties affect the details of an angular position
 * encoder scale: pulses per revolution, plus the resettable initial value and its reset count.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class AngularPositionEncoderScaleDetailsProvider : ScaleDetailsProvider<AngularPositionEncoderScaleModel>
    {
        private AngularPositionEncoderScaleDetailsProvider()
        {
        }

        /// <summary>
        /// Created once when the type initializes; the private constructor keeps it the only
        /// instance, handed out as IDetailsProvider.
        /// </summary>
        public static IDetailsProvider Instance { get; } = new AngularPositionEncoderScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(AngularPositionEncoderScaleModel model)
        {
            return new List<string>
            {
                PulsesPerRevolutionScalePropertyModel.ValueName,
                ResettableInitialValueScalePropertyModel.ValueName,
                ResettableInitialValueScalePropertyModel.ResetValueCountName,
            };
        }
    }
}
