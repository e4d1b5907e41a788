/*
 * Excitation sources numbered 0 to 2. default(T) is None.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum ExcitationSource
    {
        None = 0,
        Internal = 1,
        External = 2,
    }
}
