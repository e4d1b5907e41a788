namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the output type of an analog output channel.
    /// </summary>
    internal enum UsageTypeAO
    {
        /// <summary>
        /// Voltage and Current match UsageTypeAI. ChannelTypeIndicator is 16029, not AI's 16028.
        /// </summary>
        Voltage = 10322,
        Current = 10134,
        FunctionGeneration = 14750,
        ChannelTypeIndicator = 16029
    }
}
