/*
 * Three digital comparison codes, Low, High and Ignore, none of them zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum DigitalComparison1
    {
        Low = 10214,
        High = 10192,
        Ignore = 10196,
    }
}
