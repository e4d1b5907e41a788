/*
 * Five consecutive video trigger codes, 10486 to 10490, selecting by field or by line.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum VideoTriggerCondition
    {
        Field1 = 10486,
        Field2 = 10487,
        AnyField = 10488,
        AnyLine = 10489,
        LineNumber = 10490,
    }
}
