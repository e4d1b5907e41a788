namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the measurement type of a navigation channel.
    /// </summary>
    internal enum UsageTypeNav
    {
        /// <summary>
        /// The codes are consecutive except 16002, which is skipped. Timestamp comes from the
        /// counter input range.
        /// </summary>
        Alt = 15997,
        Long = 15998,
        Lat = 15999,
        SpeedOverGround = 16000,
        Track = 16001,
        Timestamp = 15986,
        VertVelocity = 16003,
        UTCOffset = 16004,
        ChannelTypeIndicator = 16032
    }
}
