/*
 * Names calibration ADC inputs; Ground's code lies well below the other two.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalibrationADCInput
    {
        AnalogOutput = 0x2cc7,
        InternalVoltageReference = 0x2cc8,
        Ground = 0x28e9
    }
}
