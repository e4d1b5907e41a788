/*
 * Reports, through one shared instance, that the value per pulse and its unit affect the details
 * of a linear quadrature encoder scale.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale.DetailsProviders
{
    internal class LinearQuadratureEncoderScaleDetailsProvider : ScaleDetailsProvider<LinearQuadratureEncoderScaleModel>
    {
        private LinearQuadratureEncoderScaleDetailsProvider()
        {
        }

        /// <summary>
        /// A single instance is created at type initialization and exposed as IDetailsProvider; the
        /// constructor is private.
        /// </summary>
        public static IDetailsProvider Instance { get; } = new LinearQuadratureEncoderScaleDetailsProvider();

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(LinearQuadratureEncoderScaleModel model)
        {
            return new List<string>
            {
                ValuePerPulsePropertyModel.ValueName,
                ValuePerPulsePropertyModel.UnitName
            };
        }
    }
}
