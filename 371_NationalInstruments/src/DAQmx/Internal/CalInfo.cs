/*
 * Names calibration information items such as date and time, temperature, reference voltage and
 * trim pot values, with noncontiguous codes.
 */
using System;

namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalInfo
    {
        DateTime = 0x395f,
        Temperature = 0x3960,
        RefVoltageBlock = 0x3e2a,
        RefVoltage = 0x3961,
        TrimPotValues = 0x3f0c
    }
}
