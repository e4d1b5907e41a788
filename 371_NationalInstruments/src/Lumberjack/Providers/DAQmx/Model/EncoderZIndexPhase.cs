/*
 * Public A/B phase codes, 10040 to 10043, with the same values as TioEncoderReloadPhase.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum EncoderZIndexPhase
    {
        AHighBHigh = 10040,
        AHighBLow = 10041,
        ALowBHigh = 10042,
        ALowBLow = 10043,
    }
}
