/*
 * Defines two sensitivity units with explicit integer values rather than default numbering.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum LVDTSensitivityUnits1 : int
{
MillivoltsPerVoltPerMillimeter = 12506,
MillivoltsPerVoltPerMilliinch = 12505,
}
}
