/*
 * Singleton details provider for offset null calibration. For a bridge sensor model it shows the
 * formatted bridge offset calibration, or a no-offset message when the calibration timestamp is
 * invalid. Any other model gets a not-supported message shown in italics.
 */
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class OffsetNullCalibrationModeDetailsProvider : CalibrationModeDetailsProvider
    {
        public static ICalibrationModeDetailsProvider Instance { get; } = new OffsetNullCalibrationModeDetailsProvider();

        private OffsetNullCalibrationModeDetailsProvider()
        {
        }

        public override string GetDetails(Element model)
        {
            // Any element that is not a BridgeSensorModel, including null, gets the not-supported
            // text.
            if (!(model is BridgeSensorModel bridgeModel))
            {
                return LocalizedStrings.NullOffsetCalibrationNotSupported;
            }

            return GetOffsetNullCalibrationDetails(bridgeModel);
        }

        private static string GetOffsetNullCalibrationDetails(BridgeSensorModel model)
        {
            if (!model.BridgeOffsetCalibrationTimestamp.IsValid())
            {
                return LocalizedStrings.NoBridgeOffsetApplied;
            }

            return FormatCalibrationDetails(model.BridgeOffsetCalibrationDetails);
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(Element model)
        {
            // The same two property names are returned for every model, bridge or not.
            return new[] { nameof(BridgeSensorModel.InitialBridgeOffset), nameof(BridgeSensorModel.AppliedShuntTimestamp) };
        }

        public override bool ShouldItalicizeDetails(Element model)
        {
            var bridgeModel = model as BridgeSensorModel;
            if (bridgeModel == null)
            {
                return true;
            }

            // Italics mark an offset not yet applied; once HasBeenBridgeOffset is true the text is
            // plain.
            return !bridgeModel.HasBeenBridgeOffset;
        }
    }
}
