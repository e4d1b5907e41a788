/*
 * Enabled is 0 and Automatic is 1, so default(T) is Enabled.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum TioStartTrigger
    {
        Enabled = 0,
        Automatic = 1,
    }
}
