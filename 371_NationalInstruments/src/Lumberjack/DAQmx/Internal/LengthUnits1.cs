/*
 * Two length unit codes, Meters and FromCustomScale, with the same values as in LengthUnits4.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum LengthUnits1
    {
        Meters = 10219,
        FromCustomScale = 10065,
    }
}
