/*
 * Gives the two ramp kinds, Linear and Logarithm, the fixed values 0 and 1.
 */
namespace NationalInstruments.Restricted.Analysis.Design
{
    public enum RampPatternBySamplesType
    {
        Linear = 0,
        Logarithm = 1
    }
}
