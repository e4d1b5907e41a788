/*
 * Adds Default as -1 to the four InputTermCfg members, numbers otherwise unchanged.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum InputTermCfgWithDefault
    {
        Default = -1,
        Rse = 10083,
        Nrse = 10078,
        Differential = 10106,
        Pseudodifferential = 12529
    }
}
