/*
 * Offers pull-up or no behavior; None shares its number with ModulationType.None.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum LogicLvlBehavior
    {
        LogicLevelPullUp = 16064,
        None = 10230
    }
}
