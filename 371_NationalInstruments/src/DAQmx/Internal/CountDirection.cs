/*
 * Names counting up, counting down or an external source for direction; the codes are not in
 * declaration order.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CountDirection
    {
        CountUp = 0x2790,
        CountDown = 0x278c,
        ExternalSource = 0x2856
    }
}
