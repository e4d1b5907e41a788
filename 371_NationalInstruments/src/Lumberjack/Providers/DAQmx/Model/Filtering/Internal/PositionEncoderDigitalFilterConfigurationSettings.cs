/*
 * Adds an immutable UseZPulse flag, given at construction, to the inherited task, channel and
 * settable filter values.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal class PositionEncoderDigitalFilterConfigurationSettings : DigitalFilterConfigurationSettings
    {
        public PositionEncoderDigitalFilterConfigurationSettings(IDaqTask task, string channel, bool useZPulse)
            : base(task, channel)
        {
            UseZPulse = useZPulse;
        }

        internal bool UseZPulse { get; }
    }
}
