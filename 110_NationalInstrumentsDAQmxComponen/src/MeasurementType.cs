/*
 * Three measurement kinds, numbered 0 to 2 in declaration order.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal enum MeasurementType
    {
        Analog,
        Counter,
        Digital
    }
}
