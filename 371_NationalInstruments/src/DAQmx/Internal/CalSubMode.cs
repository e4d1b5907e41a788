/*
 * Names calibration sub-modes; the first four codes are consecutive, while OffsetAdjust stands
 * apart at 0x3e4a.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalSubMode
    {
        Scope = 0x39e7,
        ScopeRange = 0x39e8,
        OffsetRange = 0x39e9,
        CompensationAtten = 0x39ea,
        OffsetAdjust = 0x3e4a
    }
}
