/*
 * Describes a device's sample-rate limits and reference clock sources, filled once by the internal
 * constructor and read through ITimingCapabilities. The two Supports flags are not stored but
 * computed on each read by comparing a stored rate with a sentinel constant.
 */
using NationalInstruments.InstrumentFramework.Scope;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    /// <summary>
    /// A container for the timing capabilities defined by the <see cref="ITimingCapabilities"/> interface
    /// </summary>
    internal sealed class TimingCapabilities : ITimingCapabilities
    {
        /// <summary>
        /// A rate equal to this value makes the matching Supports property false; any other value,
        /// including zero, counts as supported.
        /// </summary>
        private const ulong RisNotSupportedSentinalValue = 999999999999999;
        private const ulong TisNotSupportedSentinalValue = 999999999999999;

        internal TimingCapabilities(
            uint minimumTimebaseDivisor, 
            uint maximumTimebaseDivisor, 
            ulong maximumRealTimeSampleRate, 
            ulong maximumRisSampleRate,
            ulong singleChannelTISSampleRate,
            IReadOnlyDictionary<string[], ulong> tisSampleRatesForChannelsEnabled, 
            IList<string> referenceClockInputSources)
        {
            MinimumTimebaseDivisor = minimumTimebaseDivisor;
            MaximumTimebaseDivisor = maximumTimebaseDivisor;
            MaximumRealTimeSampleRate = maximumRealTimeSampleRate;
            MaximumRisSampleRate = maximumRisSampleRate;
            SingleChannelTISSampleRate = singleChannelTISSampleRate;
            TISSampleRatesForChannelsEnabled = tisSampleRatesForChannelsEnabled;
            ReferenceClockInputSources = referenceClockInputSources;
        }

        public uint MinimumTimebaseDivisor { get; } 
        public uint MaximumTimebaseDivisor { get; }
        public ulong MaximumRealTimeSampleRate { get; }
        public ulong MaximumRisSampleRate { get; }
        public ulong SingleChannelTISSampleRate { get; }
        /// <summary>
        /// Keys are string arrays, so lookups depend on the comparer the passed dictionary was
        /// built with; under the default comparer two arrays holding the same names are different
        /// keys.
        /// </summary>
        public IReadOnlyDictionary<string[], ulong> TISSampleRatesForChannelsEnabled { get; }

        public bool SupportsRisSamplingMode => MaximumRisSampleRate != RisNotSupportedSentinalValue;
        public bool SupportsTisSampleRate => SingleChannelTISSampleRate != TisNotSupportedSentinalValue;
        public IList<string> ReferenceClockInputSources { get; }
    }
}
