/*
 * Lists AM, FM or no modulation; None matches the number of LogicLvlBehavior.None.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum ModulationType
    {
        AM = 14756,
        FM = 14757,
        None = 10230
    }
}
