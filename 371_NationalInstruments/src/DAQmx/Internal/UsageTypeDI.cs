namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the usage of a digital input channel.
    /// </summary>
    internal enum UsageTypeDI
    {
        /// <summary>
        /// This is the only member. Its code is one below UsageTypeDO.All.
        /// </summary>
        All = 10420
    }
}
