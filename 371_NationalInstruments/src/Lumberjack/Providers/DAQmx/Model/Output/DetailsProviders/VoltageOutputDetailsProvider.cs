/*
 * Builds the details text for a voltage output by joining a localized label with a range string of
 * the formatted minimum, the formatted maximum and the unit abbreviation. VoltageOutputModel
 * returns the shared Instance when it is queried for an IDetailsProvider. The numbers are
 * formatted with the frozen formatter and the arguments inherited from OutputDetailsProvider.
 */
using System.Globalization;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Restricted;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output.DetailsProviders
{
    internal class VoltageOutputDetailsProvider : OutputDetailsProvider<VoltageOutputModel>
    {
        public static IDetailsProvider Instance { get; } = new VoltageOutputDetailsProvider();

        /// <summary>
        /// The constructor is private, so Instance is the only object of this class.
        /// </summary>
        private VoltageOutputDetailsProvider()
        {
        }

        public override string GetDetails(VoltageOutputModel model)
        {
            // The localized two-item template is user-facing, so it is filled in with the current
            // culture.
            return string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.DetailsFormatTwoItems,
                LocalizedStrings.VoltageOutput,
                GetSignalRangeString(model));
        }

        public string GetSignalRangeString(VoltageOutputModel model)
        {
            // Invariant culture only shapes the fixed template, because the numbers arrive already
            // formatted by the shared formatter. For example, a range of -10 to 10 in volts
            // becomes the text for -10, " / ", the text for 10, then the volts abbreviation.
            return string.Format(CultureInfo.InvariantCulture,
                RangeFormat,
                _physicalRangeValueFormatter.Format(model.Minimum, _valueFormatterArgs),
                _physicalRangeValueFormatter.Format(model.Maximum, _valueFormatterArgs),
                model.Units.ToAbbreviation());
        }
    }
}
