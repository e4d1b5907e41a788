/*
 * Two consecutive multi-device sync codes. Neither state is zero.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum MultiDevSync
    {
        NotSynchronized = 12541,
        Synchronized = 12542,
    }
}
