/*
 * CJC sources numbered 0 to 2. default(T) is BuiltIn.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum CjcSource
    {
        BuiltIn = 0,
        Constant = 1,
        Sensor = 2,
    }
}
