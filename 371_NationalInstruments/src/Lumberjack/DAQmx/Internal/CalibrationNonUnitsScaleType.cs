/*
 * Two adjacent scale type codes, ByWeight and None. None is 14720, not zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum CalibrationNonUnitsScaleType
    {
        ByWeight = 14719,
        None = 14720,
    }
}
