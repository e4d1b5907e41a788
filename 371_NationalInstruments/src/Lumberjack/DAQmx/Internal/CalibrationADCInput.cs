/*
 * Three calibration ADC input codes. Ground's value, 10473, also appears in HSDCalSignalWaveform.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum CalibrationADCInput
    {
        AnalogOutput = 11463,
        InternalVoltageReference = 11464,
        Ground = 10473,
    }
}
