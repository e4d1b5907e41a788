/*
 * Builds the details text for a digital filter: empty when the filter is disabled, otherwise the
 * minimum pulse width with its units placed into a localized format string. One shared instance is
 * exposed, and the reported property names tell callers which changes need the text rebuilt.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.DetailsProviders
{
    internal class DigitalFilterDetailsProvider : DetailsProvider<DigitalFilterModel>
    {
        public static IDetailsProvider Instance { get; } = new DigitalFilterDetailsProvider();

        private DigitalFilterDetailsProvider()
        {
        }

        public override string GetDetails(DigitalFilterModel model)
        {
            // A disabled filter shows no details, whatever pulse width is stored.
            if (model.DigitalFilterType == DigitalFilterType.Disabled)
            {
                return string.Empty;
            }

            string frequencyString = model.DigitalFilterMinimumPulseWidth.FormatForDisplayWithUnits(
                    DigitalFilterModel.DigitalFilterMinimumPulseWidthUnits);

            return string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.FilterDetailsFormatWithTypeAndProperties,
                LocalizedStrings.DigitalFilterMinimumPulseWidth,
                frequencyString);
        }

        public override IReadOnlyCollection<string> GetPropertiesAffectingDetails(DigitalFilterModel model)
        {
            // These strings must match the model's property names exactly; a change to any
            // property not listed here leaves the shown details stale.
            return new[]
            {
                "DigitalFilterType",
                "DigitalFilterMinimumPulseWidth"
            };
        }
    }
}
