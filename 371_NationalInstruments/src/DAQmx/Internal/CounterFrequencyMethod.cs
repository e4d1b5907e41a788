/*
 * Names counter frequency measurement methods using one or two counters, plus dynamic averaging,
 * with scattered codes.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CounterFrequencyMethod
    {
        LowFrequency1Counter = 0x2779,
        HighFrequency2Counters = 0x27ad,
        LargeRange2Counters = 0x27dd,
        DynamicAveraging = 0x3EC1
    }
}
