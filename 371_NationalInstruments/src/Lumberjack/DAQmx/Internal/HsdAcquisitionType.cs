/*
 * Five acquisition type codes. Normal and PeakDetect share the values 10459 and 10463 with
 * ReadType.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum HsdAcquisitionType
    {
        Normal = 10459,
        Ddc = 10460,
        FlexResolution = 10461,
        LowResolution = 10462,
        PeakDetect = 10463,
    }
}
