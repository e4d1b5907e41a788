/*
 * Formats the reset value part of a digital output channel's details as the localized reset label
 * followed by the state text that DigitalUtilities produces from the reset value.
 */
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Resources;
using System.Globalization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal class DigitalOutputChannelDetailsProvider : OutputChannelDetailsProvider<DigitalOutputChannelModel>
    {
        public static IDetailsProvider Instance { get; } = new DigitalOutputChannelDetailsProvider();

        private DigitalOutputChannelDetailsProvider() { }

        private const string ResetValueFormat = "{0}: {1}";
        public override string GetResetValueString(DigitalOutputChannelModel model)
        {
            // The reset value is unboxed as a double before conversion, so it must hold a boxed
            // double or the cast throws InvalidCastException.
            string resetState = DigitalUtilities.ConvertDigitalValueToString((double)(object)model.ResetValue);

            return string.Format(CultureInfo.CurrentCulture, ResetValueFormat, LocalizedStrings.ResetValue, resetState);
        }
    }
}
