using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Auto is 0, so an unset filter reads as Auto; the values run without gaps from 0 to 20, and
    /// the nine custom timing modes are numbered 12 to 20 in order.
    /// </summary>
    public enum Filter
    {
        Auto = 0,
        None = 1,
        HighResolution = 2,
        Best50HzRejection = 3,
        Best60HzRejection = 4,
        MediumResolution = 5,
        MediumSpeed = 6,
        Comb = 7,
        Brickwall = 8,
        Butterworth = 9,
        AnalogLowpass = 10,
        HardwareDefined = 11,
        CustomTimingMode1 = 12,
        CustomTimingMode2 = 13,
        CustomTimingMode3 = 14,
        CustomTimingMode4 = 15,
        CustomTimingMode5 = 16,
        CustomTimingMode6 = 17,
        CustomTimingMode7 = 18,
        CustomTimingMode8 = 19,
        CustomTimingMode9 = 20,
        // Named by the SC Express filter strategy: the first of its numbered ADC timing modes, the others following it
        // (number not in the tree: the next free value).
        Delta1Ms = 21,
    }
}
