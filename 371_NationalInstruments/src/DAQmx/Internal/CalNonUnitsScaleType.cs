/*
 * CalNonUntisScaleTypeNone has no explicit value, so it takes 0x3980, one past ByWeight.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalNonUnitsScaleType
    {
        ByWeight = 0x397f,
        CalNonUntisScaleTypeNone
    }
}
