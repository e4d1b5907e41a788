/*
 * Three edge codes. RisingAndFalling has its own code, not the sum of Rising and Falling.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum Edge4
    {
        Rising = 10280,
        Falling = 10171,
        RisingAndFalling = 11455,
    }
}
