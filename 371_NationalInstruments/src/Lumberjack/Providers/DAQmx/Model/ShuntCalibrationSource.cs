/*
 * Shunt sources numbered 0 to 3. The Default member is 3, while default(T) is BuiltIn.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum ShuntCalibrationSource
    {
        BuiltIn = 0,
        Accessory = 1,
        UserProvided = 2,
        Default = 3,
    }
}
