/*
 * Names channel kinds for analog, digital and counter input and output, plus navigation, each with
 * an explicit code.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum ChannelType
    {
        AnalogInput = 0x2774,
        AnalogOutput = 0x2776,
        DigitalInput = 0x27a7,
        DigitalOutput = 0x27a9,
        CounterInput = 0x2793,
        CounterOutput = 0x2794,
        Navigation = 0x3E71
    };
}
