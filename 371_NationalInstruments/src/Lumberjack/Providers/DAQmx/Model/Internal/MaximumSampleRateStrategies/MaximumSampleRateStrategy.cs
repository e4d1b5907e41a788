/*
 * Base class for strategies that work out the highest sample rate an analog input channel allows.
 * Each strategy wraps one AnalogInputChannelService and reads the channel and module through it.
 * Subclasses combine the helpers below: they list which physical channels are configured, count
 * how those channels load each ADC, and read an ADC convert rate from the channel's filter model
 * when one is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.MaximumSampleRateStrategies
{
    internal abstract class MaximumSampleRateStrategy
    {
        protected AnalogInputChannelService ChannelService { get; }

        protected AnalogInputChannelModel Channel => ChannelService.Channel;
        protected DAQmxModuleModel ModuleModel => ChannelService.ModuleModel;

        protected MaximumSampleRateStrategy(AnalogInputChannelService channelService)
        {
            ChannelService = channelService;
        }

        public abstract double MaximumSampleRate { get; }

        /// <summary>
        /// Uses only adapters that are available, configured and not disabled, and takes each
        /// channel name's trailing digits as its number, so "ai12" gives 12; a name with no
        /// trailing digits makes int.Parse throw a FormatException.
        /// </summary>
        protected IReadOnlyList<int> GetConfiguredPhysicalChannelNumbers()
        {
            return ModuleModel.ChannelAdapters
                              .Where(c => c.Available && c.Configured && !c.Disabled)
                              .Select(c => c.ChannelName)
                              .Select(c => int.Parse(Regex.Match(c, @"\d+$").Value, CultureInfo.InvariantCulture))
                              .ToList();
        }

        /// <summary>
        /// Channel n is assigned to ADC n modulo the ADC count, and the busiest ADC's count is
        /// returned; with 8 ADCs, channels 0, 8 and 3 fall on ADCs 0, 0 and 3, giving 2. With no
        /// configured channels every count stays 0 and the result is 0.
        /// </summary>
        protected int GetMaximumNumberOfConfiguredChannelsOnAnyOneAdc(int numberOfAnalogToDigitalConverters)
        {
            var physicalChannels = GetConfiguredPhysicalChannelNumbers();
            var adcIndexCount = new int[numberOfAnalogToDigitalConverters];
            foreach (var physicalChannel in physicalChannels)
            {
                var adcIndex = physicalChannel % numberOfAnalogToDigitalConverters;
                adcIndexCount[adcIndex]++;
            }
            return adcIndexCount.Max();
        }

        /// <summary>
        /// Succeeds only when the channel exists and its input model is an AnalogInputModel whose
        /// filter model is an SCExpressCustomAdcTimingModeBasedFilterModel; in every other case it
        /// reports NaN and returns false, so callers must check the result before using the rate.
        /// </summary>
        protected bool TryGetAdcConvertRate(out Double adcConvertRate)
        {
            var filterModel = Channel?.InputModel is AnalogInputModel analogInputModel
                                  ? analogInputModel.FilterModel as SCExpressCustomAdcTimingModeBasedFilterModel
                                  : null;

            if (filterModel == null)
            {
                adcConvertRate = Double.NaN;
                return false;
            }

            adcConvertRate = filterModel.AdcConvertRate;
            return true;
        }
    }
}
