/*
 * Names current units from femtoamps to kiloamps with consecutive codes 0x2861 to 0x2867, plus
 * custom scale and TEDS sources.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CurrentUnits
    {
        FemtoAmps = 0x2861,
        PicoAmps = 0x2862,
        NanoAmps = 0x2863,
        MicroAmps = 0x2864,
        MilliAmps = 0x2865,
        Amps = 0x2866,
        KiloAmps = 0x2867,
        FromCustomScale = 0x2751,
        FromTEDS = 0x30e4
    }
}
