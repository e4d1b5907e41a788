/*
 * Numbers the three InputCalSource members consecutively from 0, in their listed order.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum InputCalSource : int
{
Loopback0 = 0,
Loopback180 = 1,
Ground = 2,
}
}
