/*
 * Four A/B phase codes, 10040 to 10043, matching the values in EncoderZIndexPhase.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioEncoderReloadPhase
    {
        AHighBHigh = 10040,
        AHighBLow = 10041,
        ALowBHigh = 10042,
        ALowBLow = 10043,
    }
}
