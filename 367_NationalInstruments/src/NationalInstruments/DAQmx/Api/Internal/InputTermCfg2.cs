/*
 * Holds two InputTermCfg values unchanged, so casting either member between the enums keeps its
 * meaning.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum InputTermCfg2 : int
{
Differential = 10106,
Rse = 10083,
}
}
