/*
 * Unscaled is 0 and Scaled is 1, so default(T) is Unscaled.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    public enum CalibrationDataSource
    {
        Unscaled = 0,
        Scaled = 1,
    }
}
