/*
 * Power-of-two connector codes. FeedThrough, at 15, equals AI|AO|DIO|GPCTR, that is 1+2+4+8.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum SCCConnectorType
    {
        AI = 1,
        AO = 2,
        DIO = 4,
        GPCTR = 8,
        POWER = 16,
        FeedThrough = 15,
    }
}
