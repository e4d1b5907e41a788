/*
 * Selects wavelet transform arithmetic: integer is 0, floating point is 1.
 */
namespace NationalInstruments.CWIMAQControls
{
    public enum CWIMAQWaveletTransformModes
    {
        cwimaqWaveletTransformModeInteger,
        cwimaqWaveletTransformModeFloatingPoint
    }
}
