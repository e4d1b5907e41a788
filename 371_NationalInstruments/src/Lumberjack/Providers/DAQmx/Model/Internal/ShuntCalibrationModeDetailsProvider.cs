/*
 * Produces the shunt calibration details text for a sensor element. An element that is not a
 * bridge sensor, or whose mediator lacks shunt support, gets the not-supported text. Otherwise a
 * calculated gain is shown as invalid with the allowed range, or as valid. Without one, a missing
 * applied timestamp gives the no-gain text, and a present one gives the formatted calibration
 * details. It also names the properties whose changes refresh the text and decides when the text
 * is italic.
 */
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Globalization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class ShuntCalibrationModeDetailsProvider : CalibrationModeDetailsProvider
    {
        /// <summary>
        /// The constructor is private, so this shared instance is the only one.
        /// </summary>
        public static ICalibrationModeDetailsProvider Instance { get; } = new ShuntCalibrationModeDetailsProvider();

        private ShuntCalibrationModeDetailsProvider()
        {
        }

        public override string GetDetails(Element model)
        {
            if (!(model is BridgeSensorModel sensorModel) || !sensorModel.ConfigurationMediator.SupportsShuntCalibration)
            {
                return LocalizedStrings.ShuntCalibrationNotSupported;
            }

            return GetShuntCalibrationDetails(sensorModel);
        }

        private string GetShuntCalibrationDetails(BridgeSensorModel model)
        {
            // A calculated gain takes precedence, so while one exists the previously applied
            // calibration details are not shown.
            if (model.HasCalculatedShuntGain)
            {
                if (!model.IsCalculatedShuntGainInRange)
                {
                    return FormatDetailsForInvalidShuntGain(model);
                }

                return FormatDetailsForValidShuntGain(model);
            }
            else if (!model.AppliedShuntTimestamp.IsValid())
            {
                return LocalizedStrings.NoShuntGainApplied;
            }

            // FormatCalibrationDetails comes from the base provider.
            return FormatCalibrationDetails(model.ShuntCalibrationDetails);
        }

        private string FormatDetailsForValidShuntGain(BridgeSensorModel model)
        {
            var gainAdjustment = model.CalculatedShuntGain;
            // G5 keeps five significant digits, for example 1.0023456 becomes 1.0023.
            var formattedGainAdjustment = gainAdjustment.ToString("G5", CultureInfo.CurrentCulture);

            return string.Format(CultureInfo.CurrentCulture,
                                 LocalizedStrings.DisplayValidShuntGainFormat,
                                 formattedGainAdjustment);
        }

        private string FormatDetailsForInvalidShuntGain(BridgeSensorModel model)
        {
            var gainAdjustment = model.CalculatedShuntGain;
            var formattedGainAdjustment = gainAdjustment.ToString("G5", CultureInfo.CurrentCulture);
            // The range bounds are passed unformatted as format arguments 1 and 2, so their
            // display depends on the localized format string.
            Range<double> gainAdjustmentRange = BridgeSensorModel.ShuntGainAdjustmentRange;

            return string.Format(CultureInfo.CurrentCulture,
                                 LocalizedStrings.DisplayInvalidShuntGainFormat,
                                 formattedGainAdjustment,
                                 gainAdjustmentRange.Minimum,
                                 gainAdjustmentRange.Maximum);
        }

        /// <summary>
        /// The model is ignored, and the same three property names are returned for any element.
        /// </summary>
        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(Element model)
        {
            return new[]
                {
                    nameof(BridgeSensorModel.AppliedShuntGain),
                    nameof(BridgeSensorModel.AppliedShuntTimestamp),
                    nameof(BridgeSensorModel.CalculatedShuntGain)
                };
        }

        public override bool ShouldItalicizeDetails(Element model)
        {
            // Text is upright only for a shunt-capable bridge sensor with a calculated or applied
            // gain. For example, a supported sensor with no gain yet, or a non-bridge element, is
            // italic.
            return !(model is BridgeSensorModel sensorModel &&
                     sensorModel.ConfigurationMediator.SupportsShuntCalibration &&
                     (sensorModel.HasCalculatedShuntGain || sensorModel.HasAppliedShuntGain));
        }
    }
}
