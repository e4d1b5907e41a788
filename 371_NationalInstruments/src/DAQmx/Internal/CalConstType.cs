/*
 * Names three calibration constant kinds, written as decimal codes rather than the hex used by the
 * neighbouring enums.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalConstType
    {
        ADCPolynomial = 14681,
        PathResidualOffset = 16055,
        CalibratedZeros = 16094
    }
}
