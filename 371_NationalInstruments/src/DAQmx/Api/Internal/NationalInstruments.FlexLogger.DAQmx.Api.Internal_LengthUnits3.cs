/*
 * Adds Ticks to the LengthUnits2 choices, keeping the shared numbers identical.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum LengthUnits3
    {
        Meters = 10219,
        Inches = 10379,
        Ticks = 10304,
        FromCustomScale = 10065
    }
}
