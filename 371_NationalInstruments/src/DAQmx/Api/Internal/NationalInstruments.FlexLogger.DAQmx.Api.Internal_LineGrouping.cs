/*
 * Chooses one channel per line (0) or one channel for all lines (1).
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal enum LineGrouping
    {
        ChanPerLine = 0,
        ChanForAllLines = 1
    }
}
