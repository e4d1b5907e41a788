/*
 * Holds the two codes from LengthUnits1 plus Feet at 10380.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum LengthUnits4
    {
        Meters = 10219,
        Feet = 10380,
        FromCustomScale = 10065,
    }
}
