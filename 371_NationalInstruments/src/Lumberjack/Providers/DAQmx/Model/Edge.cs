/*
 * Rising is 0 and Falling is 1, unlike the codes in Edge4. default(T) is Rising.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum Edge
    {
        Rising = 0,
        Falling = 1,
    }
}
