/*
 * Accessory states 0 to 4, from Default through Unsupported. default(T) is Default.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum AccessoryState
    {
        Default = 0,
        Added = 1,
        Disconnected = 2,
        Replaced = 3,
        Unsupported = 4,
    }
}
