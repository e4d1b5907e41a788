/*
 * Carries the task and channel a digital filter applies to, plus a filter type and minimum pulse
 * width that stay settable after construction.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering.Internal
{
    internal class DigitalFilterConfigurationSettings : IDigitalFilterConfigurationSettings
    {
        public DigitalFilterConfigurationSettings(IDaqTask task, String channel)
        {
            Task = task;
            Channel = channel;
        }

        public IDaqTask Task { get; }

        public String Channel { get; }

        public DigitalFilterType FilterType { get; set; }

        public double MinPulseWidth { get; set; }
    }
}
