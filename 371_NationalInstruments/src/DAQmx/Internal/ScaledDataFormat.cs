/*
 * Gives each scaled-data format an integer code. The codes run from 16111 to 16125 with no gaps,
 * rising by one per member in declaration order.
 */
namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the format of scaled data.
    /// </summary>
    internal enum ScaledDataFormat
    {
        AnalogF64 = 16111,
        PortDigitalU8 = 16112,
        PortDigitalU16 = 16113,
        PortDigitalU32 = 16114,
        BinaryU16 = 16115,
        BinaryI16 = 16116,
        BinaryU32 = 16117,
        BinaryI32 = 16118,
        BinaryU64 = 16119,
        /// <summary>
        /// TimeAbsolute, 16120, sits among the numeric formats without breaking the one-step
        /// sequence.
        /// </summary>
        TimeAbsolute = 16120,
        CounterDutyCycleAndFrequencyF64 = 16121,
        CounterHighAndLowTimesF64 = 16122,
        CounterHighAndLowTicksU32 = 16123,
        LineDigitalU8 = 16124,
        WaveformDigitalU8 = 16125
    }
}
