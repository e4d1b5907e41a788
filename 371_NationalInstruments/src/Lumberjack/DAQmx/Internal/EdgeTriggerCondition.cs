/*
 * Three consecutive threshold crossing codes for edge triggers, 10469 to 10471.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum EdgeTriggerCondition
    {
        CrossLowThreshold = 10469,
        CrossHighThreshold = 10470,
        CrossBothThresholds = 10471,
    }
}
