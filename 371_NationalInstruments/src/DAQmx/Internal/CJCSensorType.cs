/*
 * Gives the CJC sensor kinds fixed integer codes, consecutive from None (0x28ca) up to
 * Thermocouple (0x28ce).
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CJCSensorType
    {
        None = 0x28ca,
        RTD = 0x28cb,
        Thermistor = 0x28cc,
        IC = 0x28cd,
        Thermocouple = 0x28ce
    }
}
