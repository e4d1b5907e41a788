/*
 * Three calibration constant type codes. None is zero, so default(T) matches no member.
 */
using NationalInstruments;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal enum CalibrationConstantTypeInternal
    {
        ADCPolynomial = 14681,
        PathResidualOffset = 16055,
        CalibratedZeros = 16094,
    }
}
