/*
 * Implements ILowpassFilterConfigurationStrategy for counter input channels. It writes filter
 * response, frequency and order to the task's CI filter properties, in the same way the analog
 * strategy writes the AI properties.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    internal class CounterInputLowpassFilterConfigurationStrategy : ILowpassFilterConfigurationStrategy
    {
        internal CounterInputLowpassFilterConfigurationStrategy() { }

        /// <summary>
        /// Callers share this stateless instance, like the analog strategy's Instance.
        /// </summary>
        public static CounterInputLowpassFilterConfigurationStrategy Instance { get; } = new CounterInputLowpassFilterConfigurationStrategy();

        public void SetFilterResponse(IDaqTask task, string physicalChannelName, Filter filter)
        {
            // Converts the response with the same converter the analog strategy uses, so both
            // channel kinds accept the same set of Filter values.
            var driverFilter = CSeriesDigitalLowpassFilterModel.FilterResponseConverter.ConvertValueToDriver(filter);
            task.SetCIFilterResponse(physicalChannelName, driverFilter);
        }

        public void SetFilterFrequency(IDaqTask task, string physicalChannelName, double frequency)
        {
            task.SetCIFilterFreq(physicalChannelName, frequency);
        }

        public void SetFilterOrder(IDaqTask task, string physicalChannelName, uint order)
        {
            task.SetCIFilterOrder(physicalChannelName, order);
        }
    }
}
