/*
 * A single calibration data description code, so a zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum CalibrationDataDescription
    {
        OffsetScaler = 14735,
    }
}
