/*
 * Defines AM, FM and None; None equals LogicLvlBehavior.None numerically.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum ModulationType : int
{
AM = 14756,
FM = 14757,
None = 10230,
}
}
