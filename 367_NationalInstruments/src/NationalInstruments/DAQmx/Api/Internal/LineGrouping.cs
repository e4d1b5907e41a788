/*
 * Numbers the two line-grouping choices 0 and 1 in listed order.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
internal enum LineGrouping : int
{
ChanPerLine = 0,
ChanForAllLines = 1,
}
}
