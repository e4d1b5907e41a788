/*
 * Numbers task states 0 to 4 in listed order, so numeric comparison follows that sequence.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum InternalTaskState : int
{
NotVerified = 0,
Verified = 1,
Reserved = 2,
Committed = 3,
Running = 4,
}
}
