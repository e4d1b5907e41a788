/*
 * Adds an immutable ResetCountOnPFILine flag, given at construction, to the inherited task,
 * channel and settable filter values.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal class EdgeCounterDigitalFilterConfigurationSettings : DigitalFilterConfigurationSettings
    {
        public EdgeCounterDigitalFilterConfigurationSettings(IDaqTask task, string channel, bool resetCountOnPFILine)
            : base(task, channel)
        {
            ResetCountOnPFILine = resetCountOnPFILine;
        }

        internal bool ResetCountOnPFILine { get; }
    }
}
