/*
 * Only STC is explicit; STCII and TIO follow as 0x3517 and 0x3518.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CounterFamily
    {
        STC = 0x3516,
        STCII,
        TIO
    }
}
