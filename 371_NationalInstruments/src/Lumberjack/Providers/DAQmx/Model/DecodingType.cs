/*
 * Decoding types 0 to 3. X1 is 0, and X4 is 2, not 4.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum DecodingType
    {
        X1 = 0,
        X2 = 1,
        X4 = 2,
        TwoPulse = 3,
    }
}
