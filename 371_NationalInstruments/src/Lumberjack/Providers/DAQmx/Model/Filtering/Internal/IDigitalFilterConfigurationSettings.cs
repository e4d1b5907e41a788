/*
 * Carries what a digital filter strategy needs to configure one channel: the DAQmx task, the
 * channel name, and the settable filter type and minimum pulse width.
 */
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal interface IDigitalFilterConfigurationSettings
    {
        IDaqTask Task { get; }
        string Channel { get; }
        DigitalFilterType FilterType { get; set; }
        double MinPulseWidth { get; set; }
    }
}
