/*
 * Three digitization mode codes. Cascade's 13599 comes before Multiplexed's 13600.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum SCXIModuleDigitizationMode
    {
        Multiplexed = 13600,
        Parallel = 13601,
        Cascade = 13599,
    }
}
