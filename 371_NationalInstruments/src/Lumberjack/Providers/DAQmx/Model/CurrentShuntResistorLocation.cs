/*
 * Internal is 0 and External is 1, so default(T) is Internal.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum CurrentShuntResistorLocation
    {
        Internal = 0,
        External = 1,
    }
}
