/*
 * Groups primitives by category; the values run from zero to eight without gaps.
 */
namespace NationalInstruments.Dfir
{
    public enum PrimitiveGroup
    {
        UnaryMathAndLogic = 0,
        NaryMathAndLogic = 1,
        Comparison = 2,
        String = 3,
        Array = 4,
        ClassAndReference = 5,
        InputOutput = 6,
        kHidnPP = 7,
        Miscellaneous = 8,
    }
}
