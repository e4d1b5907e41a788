/*
 * Builds the details text for a current output by joining a localized label with a range string
 * made of the formatted minimum, the formatted maximum and the unit abbreviation. It reuses the
 * frozen formatter, the formatting arguments and the range template kept by OutputDetailsProvider.
 * One shared object is exposed through Instance.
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
    internal class CurrentOutputDetailsProvider : OutputDetailsProvider<CurrentOutputModel>
    {
        public static IDetailsProvider Instance { get; } = new CurrentOutputDetailsProvider();

        /// <summary>
        /// The constructor is private, so Instance is the only object of this class.
        /// </summary>
        private CurrentOutputDetailsProvider()
        {
        }

        public override string GetDetails(CurrentOutputModel model)
        {
            // The current culture applies to the user-facing two-item template that joins the
            // label and the range.
            return string.Format(CultureInfo.CurrentCulture,
                LocalizedStrings.DetailsFormatTwoItems,
                LocalizedStrings.CurrentOutput,
                GetSignalRangeString(model));
        }

        public string GetSignalRangeString(CurrentOutputModel model)
        {
            // Invariant culture only governs the fixed RangeFormat template, which holds no
            // numbers of its own. Minimum and Maximum are turned into text by the shared formatter
            // with _valueFormatterArgs, which carries CurrentCulture. For example, Minimum 0 and
            // Maximum 0.02 yield the formatter's text for 0, " / ", its text for 0.02, a space and
            // the unit abbreviation.
            return string.Format(CultureInfo.InvariantCulture,
                RangeFormat,
                _physicalRangeValueFormatter.Format(model.Minimum, _valueFormatterArgs),
                _physicalRangeValueFormatter.Format(model.Maximum, _valueFormatterArgs),
                model.Units.ToAbbreviation());
        }
    }
}
