/*
 * Two data interpretation codes, LowAndHigh and ValidAndInvalid. A zero value names nothing.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum DataInterpretationMode
    {
        LowAndHigh = 10216,
        ValidAndInvalid = 10321,
    }
}
