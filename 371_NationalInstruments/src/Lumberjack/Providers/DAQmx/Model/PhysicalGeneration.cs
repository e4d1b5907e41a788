/*
 * Generation kinds numbered 0 to 3. default(T) is None.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum PhysicalGeneration
    {
        None = 0,
        Voltage = 1,
        Current = 2,
        DigitalLine = 3,
    }
}
