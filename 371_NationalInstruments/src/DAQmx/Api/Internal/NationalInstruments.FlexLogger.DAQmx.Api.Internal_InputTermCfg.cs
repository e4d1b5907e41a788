/*
 * Lists four terminal configurations whose numbers are reused by the other terminal configuration
 * enums.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum InputTermCfg
    {
        Rse = 10083,
        Nrse = 10078,
        Differential = 10106,
        Pseudodifferential = 12529
    }
}
