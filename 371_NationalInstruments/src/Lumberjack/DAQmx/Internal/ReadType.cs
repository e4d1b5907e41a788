/*
 * Four read type codes. Normal and PeakDetect match the values in HsdAcquisitionType.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum ReadType
    {
        Normal = 10459,
        Decimate = 10464,
        PeakDetect = 10463,
        HighResolution = 10465,
    }
}
