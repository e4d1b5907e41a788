/*
 * Two thermistor scale codes, SteinhartHart and Table. Neither is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum ThrmstrScaleType
    {
        SteinhartHart = 15952,
        Table = 10450,
    }
}
