/*
 * Narrows terminal choices to two, keeping the same numbers InputTermCfg uses.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum InputTermCfg2
    {
        Differential = 10106,
        Rse = 10083
    }
}
