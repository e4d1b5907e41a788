/*
 * Assert is 1 and Deassert is 0, so default(T) is Deassert.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum SoftwareTriggerState
    {
        Assert = 1,
        Deassert = 0,
    }
}
