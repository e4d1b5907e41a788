/*
 * Wire counts map to 0, 1 and 2, not to 2, 3 and 4. default(T) is TwoWire.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum ResistanceConfiguration
    {
        TwoWire = 0,
        ThreeWire = 1,
        FourWire = 2,
    }
}
