/*
 * Pfi, Rtsi and Low are numbered 0 to 2. default(T) is Pfi.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioSources4
    {
        Pfi = 0,
        Rtsi = 1,
        Low = 2,
    }
}
