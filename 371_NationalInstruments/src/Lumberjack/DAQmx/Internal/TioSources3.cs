/*
 * Sources numbered 0 to 7. Pfi, Rtsi and Low have different numbers here than in TioSources1 and
 * TioSources4.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioSources3
    {
        InternalMaxTimebase = 0,
        Internal20MHz = 1,
        Internal100kHz = 2,
        Pfi = 3,
        Rtsi = 4,
        OtherCounterTerminalCount = 5,
        OtherCounterGate = 6,
        Low = 7,
    }
}
