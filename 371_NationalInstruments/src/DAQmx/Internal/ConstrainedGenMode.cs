/*
 * Names generation constraints, from unconstrained to fixed frequency or a fixed 50 percent duty
 * cycle, coded consecutively.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum ConstrainedGenMode
    {
        Unconstrained = 0x3974,
        FixedHighFreq = 0x3975,
        FixedLowFreq = 0x3976,
        Fixed50PercentDutyCycle = 0x3977
    }
}
