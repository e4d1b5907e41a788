/*
 * Fixes explicit integer values for four logic families; numbers don't follow voltage order.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum LogicFamily : int
{
OnePointEightVolts = 16184,
TwoPointFiveVolts = 14620,
ThreePointThreeVolts = 14621,
FiveVolts = 14619,
}
}
