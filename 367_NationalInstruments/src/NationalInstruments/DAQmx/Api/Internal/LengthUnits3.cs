/*
 * Repeats the LengthUnits2 values and adds Ticks, so shared members convert by value.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum LengthUnits3 : int
{
Meters = 10219,
Inches = 10379,
Ticks = 10304,
FromCustomScale = 10065,
}
}
