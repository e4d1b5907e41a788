/*
 * Tells range calibration data from discrete calibration data with two consecutive codes.
 */
using System;

namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalDataType
    {
        Range = 0x3967,
        Discrete = 0x3968
    }
}
