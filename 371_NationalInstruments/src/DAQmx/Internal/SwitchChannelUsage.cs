namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies how a switch channel is used.
    /// </summary>
    internal enum SwitchChannelUsage
    {
        /// <summary>
        /// The codes are consecutive driver values. Zero is not a member.
        /// </summary>
        SourceChannel = 10439,
        LoadChannel = 10440,
        ReservedForRoutingChannel = 10441
    }
}
