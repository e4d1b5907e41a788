/*
 * Abstract base for calibration mode details providers. Subclasses supply the details text, the
 * names of the properties whose changes should refresh that text, and whether to italicize it.
 * FormatCalibrationDetails gives all subclasses one shared text layout for a recorded calibration.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.SourceModel;

using MeasurementValueFormatter = NationalInstruments.CBSCommon.MeasurementValueFormatter;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal abstract class CalibrationModeDetailsProvider : ICalibrationModeDetailsProvider
    {
        public abstract string GetDetails(Element model);

        public abstract IReadOnlyCollection<string> GetPropertiesAffectingDetails(Element model);

        public abstract bool ShouldItalicizeDetails(Element model);

        protected static string FormatCalibrationDetails(CalibrationDetails calibrationDetails)
        {
            var formattedValue = calibrationDetails.GetFormattedValueWithUnit(MeasurementValueFormatter.DoubleFormattingMode.RecommendedPrecision);
            // Produces "label: value with unit, local time stamp", with the value shown at the
            // recommended precision.
            return $"{calibrationDetails.ValueLabel}: {formattedValue}, {calibrationDetails.FormattedLocalTimeStamp}";
        }
    }
}
