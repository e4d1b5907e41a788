/*
 * Prescaler choices 1 to 3. There is no zero member, so default(T) matches no member.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioPrescalars
    {
        One = 1,
        Two = 2,
        MaxPrescale = 3,
    }
}
