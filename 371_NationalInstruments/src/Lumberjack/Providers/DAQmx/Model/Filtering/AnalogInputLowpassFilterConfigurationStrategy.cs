/*
 * Implements ILowpassFilterConfigurationStrategy for analog input channels by forwarding filter
 * response, cutoff frequency and order to the task's AI filter properties on a named physical
 * channel. The filter response is first converted from the model's Filter enum to the driver's
 * value.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal;


namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering
{
    internal class AnalogInputLowpassFilterConfigurationStrategy : ILowpassFilterConfigurationStrategy
    {
        internal AnalogInputLowpassFilterConfigurationStrategy() { }

        /// <summary>
        /// Callers share this single instance; the class holds no state, so one instance is enough.
        /// </summary>
        public static AnalogInputLowpassFilterConfigurationStrategy Instance { get; } = new AnalogInputLowpassFilterConfigurationStrategy();
        
        public void SetFilterResponse(IDaqTask task, string physicalChannelName, Filter filter)
        {
            // The model-to-driver mapping for the response comes from the converter on
            // CSeriesDigitalLowpassFilterModel, so a Filter value must exist in that mapping.
            var driverFilter = CSeriesDigitalLowpassFilterModel.FilterResponseConverter.ConvertValueToDriver(filter);
            task.SetAIFilterResponse(physicalChannelName, driverFilter);
        }

        public void SetFilterFrequency(IDaqTask task, string physicalChannelName, double frequency)
        {
            task.SetAIFilterFreq(physicalChannelName, frequency);
        }

        public void SetFilterOrder(IDaqTask task, string physicalChannelName, uint order)
        {
            task.SetAIFilterOrder(physicalChannelName, order);
        }
    }
}
