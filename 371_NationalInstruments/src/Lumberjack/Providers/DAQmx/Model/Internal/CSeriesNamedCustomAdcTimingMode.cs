/*
 * Named ADC timing modes, stored as uint with fixed explicit values.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal enum CSeriesNamedCustomAdcTimingMode : uint
    {
        Undefined = 0,
        MediumResolution = 2,
        MediumSpeed = 3
    }
}
