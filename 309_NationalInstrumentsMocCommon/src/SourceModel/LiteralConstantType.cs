/*
 * Kinds of constant literals: mathematical and physical constants, string characters and a
 * not-a-refnum value. Every member has an explicit number from 0 to 26.
 */
namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The kinds of constant literals.
    /// </summary>
    public enum LiteralConstantType
    {
        PositiveInfinity = 0,
        NegativeInfinity = 1,
        Pi = 2,
        ReciprocalOfPi = 3,
        TwoTimesPi = 4,
        PiDividedByTwo = 5,
        e = 6,
        MachineEpsilon = 7,
        Avogadro = 8,
        /// <summary>
        /// Start of the string-valued constants, running through Tab.
        /// </summary>
        EmptyString = 9,
        CarriageReturn = 10,
        LineFeed = 11,
        EndOfLine = 12,
        Space = 13,
        Tab = 14,
        MolarGas = 15,
        ElementaryCharge = 16,
        Rydberg = 17,
        Gravitational = 18,
        Planck = 19,
        SpeedOfLight = 20,
        NotARefnum = 21,
        ReciprocalOfE = 22,
        NaturalLogOfTen = 23,
        NaturalLogOfTwo = 24,
        NaturalLogOfPi = 25,
        /// <summary>
        /// Highest explicit value, so a new member without a number would get 27.
        /// </summary>
        BaseTenLogOfE = 26,
    }
}
