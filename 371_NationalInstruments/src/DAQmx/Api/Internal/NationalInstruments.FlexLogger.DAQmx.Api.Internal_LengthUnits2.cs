/*
 * Lists three length units whose numbers LengthUnits3 reuses before adding Ticks.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum LengthUnits2
    {
        Meters = 10219,
        Inches = 10379,
        FromCustomScale = 10065
    }
}
