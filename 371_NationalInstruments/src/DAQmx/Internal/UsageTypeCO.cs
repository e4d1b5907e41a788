namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the output type of a counter output channel.
    /// </summary>
    internal enum UsageTypeCO
    {
        /// <summary>
        /// The three frequency shift keying members are not in code order: Ticks is 10063, which
        /// sits between Frequency and Time.
        /// </summary>
        FrequencyShiftKeyingFrequency = 10062,
        FrequencyShiftKeyingTime = 10064,
        FrequencyShiftKeyingTicks = 10063,
        PulseTime = 10269,
        PulseFrequency = 10119,
        PulseTicks = 10268,
        ChannelTypeIndicator = 16031
    }
}
