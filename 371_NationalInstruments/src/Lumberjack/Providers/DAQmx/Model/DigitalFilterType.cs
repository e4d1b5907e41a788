/*
 * Enabled is 0 and Disabled is 1, so default(T) is Enabled.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum DigitalFilterType
    {
        Enabled = 0,
        Disabled = 1,
    }
}
