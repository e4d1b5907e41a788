/*
 * Names charge units; FromCustomScale shares the code 0x2751 with CurrentUnits.FromCustomScale.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum ChargeUnits
    {
        Coulombs = 0x3EE6,
        PicoCoulombs = 0x3EE7,
        FromCustomScale = 0x2751
    }
}
