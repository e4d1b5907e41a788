/*
 * Only the first order is explicit; the rest count up by one, ending with CalPolynomialOrder at
 * 0x395e.
 */
namespace NationalInstruments.DAQmx.Internal
{
    internal enum CalPolynomialOrder
    {
        CalPolynomialOrder3 = 0x395a,
        CalPolynomialOrder2,
        CalPolynomialOrder1,
        CalPolynomialOrder0,
        CalPolynomialOrder
    }
}
