/*
 * Fixes explicit integer values for four terminal configurations; listed order doesn't match
 * numeric order.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum InputTermCfg : int
{
Rse = 10083,
Nrse = 10078,
Differential = 10106,
Pseudodifferential = 12529,
}
}
