/*
 * Four logic family codes: Ttl, Cmos, Ecl and Custom. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum DigitalLogicType1
    {
        Ttl = 10087,
        Cmos = 10048,
        Ecl = 10056,
        Custom = 10137,
    }
}
