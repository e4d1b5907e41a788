/*
 * Formats the reset value part of an analog output channel's details as the localized reset label,
 * the value and the channel's units, through one shared instance.
 */
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.Resources;
using System.Globalization;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel
{
    internal class AnalogOutputChannelDetailsProvider : OutputChannelDetailsProvider<AnalogOutputChannelModel>
    {
        public static IDetailsProvider Instance { get; } = new AnalogOutputChannelDetailsProvider();

        private AnalogOutputChannelDetailsProvider() { }

        private const string ResetValueFormat = "{0}: {1} {2}";

        public override string GetResetValueString(AnalogOutputChannelModel model)
        {
            // Unboxing needs ResetValue to hold a boxed double, or the cast throws
            // InvalidCastException; a reset value of 2.5 with units V gives the reset label
            // followed by ": 2.5 V" in the current culture's number format.
            double resetValue = (double)(object)model.ResetValue;

            return string.Format(CultureInfo.CurrentCulture, ResetValueFormat, LocalizedStrings.ResetValue, resetValue, model.Units);
        }
    }
}
