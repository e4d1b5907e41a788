/*
 * Names input coupling modes such as AC, DC, ground and the reject filters, with noncontiguous
 * codes.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum Coupling
    {
        AC = 0x273d,
        DC = 0x2742,
        GND = 0x2752,
        HFReject = 0x2753,
        LFReject = 0x275b,
        NoiseReject = 0x27f5,
        ACPlusHFReject = 0x28ed
    }
}
