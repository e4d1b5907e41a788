/*
 * Writes lowpass filter settings onto a DAQmx task one property at a time: response, cutoff
 * frequency and order, each call addressed by physical channel name.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal interface ILowpassFilterConfigurationStrategy
    {
        void SetFilterResponse(IDaqTask task, string physicalChannelName, Filter filter);
        void SetFilterFrequency(IDaqTask task, string physicalChannelName, double frequency);
        void SetFilterOrder(IDaqTask task, string physicalChannelName, uint order);
    }
}
