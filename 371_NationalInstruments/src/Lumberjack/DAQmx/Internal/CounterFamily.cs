/*
 * Three consecutive counter family codes, 13590 to 13592. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum CounterFamily
    {
        Stc = 13590,
        StcII = 13591,
        Tio = 13592,
    }
}
