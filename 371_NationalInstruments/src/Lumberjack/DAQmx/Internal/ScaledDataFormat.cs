/*
 * Fifteen consecutive codes, 16111 to 16125, name scaled sample layouts: analog doubles, digital
 * ports and lines, signed and unsigned binary integers, timestamps and counter value pairs. None
 * is zero, so default(T) matches no member.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum ScaledDataFormat
    {
        AnalogDouble = 16111,
        DigitalPortUInt8 = 16112,
        DigitalPortUInt16 = 16113,
        DigitalPortUInt32 = 16114,
        BinaryUInt16 = 16115,
        BinaryInt16 = 16116,
        BinaryUInt32 = 16117,
        BinaryInt32 = 16118,
        BinaryUInt64 = 16119,
        Timestamp = 16120,
        CounterDutyCycleAndFrequencyDouble = 16121,
        CounterHighAndLowTimesDouble = 16122,
        CounterHighAndLowTicksUInt32 = 16123,
        DigitalLinesUInt8 = 16124,
        DigitalWaveformUInt8 = 16125,
    }
}
