/*
 * Kinds of processing element; None is first, so it is the default zero.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal enum DAQmxProcessingElementType
    {
        None,
        DAQmx,
        ScalingAndCalibration,
        Resampler
    }
}
