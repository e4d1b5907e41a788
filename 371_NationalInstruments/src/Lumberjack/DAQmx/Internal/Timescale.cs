/*
 * Two timescale codes, Tai and Utc. Utc has the lower value.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum Timescale
    {
        Tai = 15988,
        Utc = 15987,
    }
}
