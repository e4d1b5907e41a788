/*
 * Works out, from a set of channel services, whether downsampled acquisition applies and what
 * rates to acquire and stream at; the subsystem comes from the first service. The constructor
 * decides once. Downsampling is considered when resampling is toggled off, every service is analog
 * input, the desired rate is at most 100, and some channel's minimum rate exceeds 100; it is
 * turned on unless a slow module is present. Otherwise the desired rate is clamped to the limits
 * of the CompactDAQ channels. The getters then return fixed rates in downsampling mode, or the
 * stored or task-reported rates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Restricted;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal class TimingConstraints
    {
        private readonly double _desiredRate;
        private const double DownsampledRate = 100;

        public TimingConstraints(IReadOnlyCollection<IChannelService> channelServices)
        {
            // First throws on an empty collection. Only the first service's subsystem and timing
            // owner supply the desired rate.
            var firstService = channelServices.First();
            ChannelSubsystemModel subsystem = firstService.ChannelSubsystemModel;
            double originalDesiredRate = subsystem.TimingOwner.GetDesiredSampleRateForLevel(subsystem.SampleRateLevel);

            IsDownsamplingActive = false;
            SlowModulePreventedDownsampling = false;
            if (!Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsDataRateResamplingEnabled)
            {
                bool allAnalog = channelServices.All(service => service is AnalogInputChannelService);
                // Highest of the channels' minimum sample rates. For example, minimums of 1000 and
                // 2000 give 2000, which is above 100, so a desired rate of 10 with all-analog
                // channels qualifies.
                var maxMinimimSampleRate = channelServices.Select(c => c.MinimumSampleRate).Max();
                if (allAnalog
                    && originalDesiredRate <= DownsampledRate
                    && DownsampledRate < maxMinimimSampleRate)
                {
                    if (AreAnyModulesSlow(channelServices))
                    {
                        SlowModulePreventedDownsampling = true;
                    }
                    else
                    {
                        IsDownsamplingActive = true;
                    }
                }
            }

            _desiredRate = IsDownsamplingActive
                ? originalDesiredRate
                : GetCoercedDesiredRate(originalDesiredRate, channelServices);
        }

        private static double GetCoercedDesiredRate(double desiredRate, IEnumerable<IChannelService> channelServices)
        {
            // Starts unbounded and narrows using CompactDAQ channels only, taking the smallest
            // maximum and the largest minimum. For example, ranges 1000–50000 and 2000–25000 clamp
            // a desired 100 up to 2000. With no CompactDAQ channel, the rate passes through
            // unchanged.
            double max = double.MaxValue;
            double min = double.MinValue;
            foreach (var service in channelServices)
            {
                if (service.ModuleModel.BusType == Lumberjack.Core.HardwareTopology.BusType.CDaq)
                {
                    max = Math.Min(max, service.MaximumSampleRate);
                    min = Math.Max(min, service.MinimumSampleRate);
                }
            }
            return MathUtilities.Clamp(desiredRate, min, max);
        }

        private static bool AreAnyModulesSlow(IEnumerable<IChannelService> channelServices)
        {
            return channelServices.Any(
                service => GetChannelFromChannelService(service)?.IsSlowModule == true
            );
        }

        private static AnalogInputChannelModel GetChannelFromChannelService(IChannelService service)
        {
            var channelService = service as ChannelService<InputChannelModel>;
            return channelService?.Channel as AnalogInputChannelModel;
        }

        public bool IsDownsamplingActive { get; }

        public bool SlowModulePreventedDownsampling { get; }

        public double GetAcquisitionRate()
        {
            if (IsDownsamplingActive)
            {
                // In downsampling mode, acquisition runs at a fixed 2500 while the streamed and
                // downsampled rates report 100.
                return 2500;
            }
            return _desiredRate;
        }

        public double GetStreamedRate(IDaqTask task)
        {
            if (IsDownsamplingActive)
            {
                return DownsampledRate;
            }
            task.GetSampTimingType(out SampleTimingType type);
            if (type != SampleTimingType.SampleClock)
            {
                return double.NaN;
            }
            task.GetSampClkRate(out double rate);
            return rate;
        }

        public double GetDownsampledRate()
        {
            if (!IsDownsamplingActive)
            {
                return 0;
            }

            return DownsampledRate;
        }
    }
}
