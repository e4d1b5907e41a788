/*
 * Defines two pull behaviors; None shares its integer value with ModulationType.None.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum LogicLvlBehavior : int
{
LogicLevelPullUp = 16064,
None = 10230,
}
}
