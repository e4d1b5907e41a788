/*
 * Defines three length units whose values match the same-named members of LengthUnits3.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum LengthUnits2 : int
{
Meters = 10219,
Inches = 10379,
FromCustomScale = 10065,
}
}
