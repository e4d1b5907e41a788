/*
 * Seven handshake protocol codes, from Use8255 through Burst. None is zero, so default(T) matches
 * no member.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum HandshakeProtocol1
    {
        Use8255 = 10037,
        Emulate8255 = 10038,
        LongPulse = 10213,
        LeadingEdge = 10207,
        TrailingEdge = 10308,
        LevelAckHandshake = 10211,
        Burst = 10111,
    }
}
