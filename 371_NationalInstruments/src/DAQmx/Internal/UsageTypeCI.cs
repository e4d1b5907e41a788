/*
 * Gives counter input measurement types integer codes.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the measurement type of a counter input channel.
    /// </summary>
    internal enum UsageTypeCI
    {
        Frequency = 10179,
        Period = 10256,
        PulseWidthDigital = 10359,
        PulseWidthDigitalTwoEdgeSeparation = 10267,
        PulseWidthDigitalSemiPeriod = 10289,
        PulseFreq = 15864,
        /// <summary>
        /// PulseFreq, PulseTime and PulseTicks run from 15864 to 15866. The pulse members of
        /// UsageTypeCO use other codes, such as PulseTime at 10269.
        /// </summary>
        PulseTime = 15865,
        PulseTicks = 15866,
        CountEdges = 10125,
        PositionAngularEncoder = 10360,
        PositionLinearEncoder = 10361,
        TimeGPS = 10362,
        Digital = 10363,
        /// <summary>
        /// Timestamp, 15986, matches UsageTypeNav.Timestamp. UTCOffset, however, is 16011 here
        /// against 16004 there.
        /// </summary>
        Timestamp = 15986,
        UTCOffset = 16011,
        ChannelTypeIndicator = 16030,
        DutyCycle = 16070,
        VelocityAngularEncoder = 16078,
        VelocityLinearEncoder = 16079
    }
}
