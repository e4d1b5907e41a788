/*
 * Two consecutive timing response codes, SingleCycle and Multicycle. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TimingResponseMode
    {
        SingleCycle = 14613,
        Multicycle = 14614,
    }
}
