/*
 * Names where calibration data is stored: the self, external or reference voltage area.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalStorageArea
    {
        Self = 0x3965,
        External = 0x3966,
        RefVoltage = 0x3e55
    }
}
