// Written for this part: the scope's fastest sample rate for a timing configuration, from the device's timing capabilities.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.Scope;

namespace NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal
{
    internal static class TimingUtility
    {
        /// <summary>
        /// The real-time maximum; in real-time sampling on a device that interleaves its converters (TIS), the TIS rate
        /// for the enabled channels: the single-channel rate for one, else the rate listed for that set of channels.
        /// </summary>
        public static double GetMaximumSampleRate(ITimingCapabilities timingCapabilities, SamplingMode samplingMode, IEnumerable<string> enabledChannelNumbers)
        {
            var enabledChannels = enabledChannelNumbers.ToList();
            if (samplingMode == SamplingMode.RealTime && timingCapabilities.SupportsTisSampleRate && enabledChannels.Count > 0)
            {
                if (enabledChannels.Count == 1)
                {
                    return timingCapabilities.SingleChannelTISSampleRate;
                }
                foreach (KeyValuePair<string[], ulong> rateForChannels in timingCapabilities.TISSampleRatesForChannelsEnabled)
                {
                    if (rateForChannels.Key.Length == enabledChannels.Count && !rateForChannels.Key.Except(enabledChannels).Any())
                    {
                        return rateForChannels.Value;
                    }
                }
            }
            return timingCapabilities.MaximumRealTimeSampleRate;
        }
    }
}
