namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the usage of a digital output channel.
    /// </summary>
    internal enum UsageTypeDO
    {
        /// <summary>
        /// This is the only member. Its code is one above UsageTypeDI.All.
        /// </summary>
        All = 10421
    }
}
