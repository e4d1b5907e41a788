/*
 * Assigns fixed integer values 1 through 6 and 8 to IOClass members, leaving 7 unused.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum IOClass : int
{
Task = 1,
Channel = 2,
Scale = 3,
Device = 4,
Terminal = 5,
PhysChan = 6,
Switch = 8,
}
}
