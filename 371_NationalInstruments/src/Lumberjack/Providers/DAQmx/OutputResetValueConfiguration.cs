namespace NationalInstruments.Lumberjack.Providers.DAQmx
{
    /// <summary>
    /// This class encapsulates an output channel and the associated reset value that should be
    /// set.
    /// </summary>
    internal class OutputResetValueConfiguration
    {
        /// <summary>
        /// The physical generation is used only in error reports.
        /// </summary>
        public OutputResetValueConfiguration(string channelName, string physicalGeneration, double resetValue)
        {
            this.ChannelName = channelName;
            this.PhysicalGeneration = physicalGeneration;
            this.ResetValue = resetValue;
        }

        /// <summary>
        /// Gets the name of output channel to set.
        /// </summary>
        public string ChannelName { get; }

        /// <summary>
        /// Gets the physical generation (as a string) of the output channel.
        /// This is only used for error reporting purposes, so we
        /// don't need to enforce any type on it.
        /// </summary>
        public string PhysicalGeneration { get; }

        /// <summary>
        /// Gets the value that we will set to the output channel when
        /// the device is configured into ForcedOff or Reset state.
        /// </summary>
        public double ResetValue { get; }
    }
}
