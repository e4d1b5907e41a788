
namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Indicates a specific block diagram object that represents a constant value.
    /// </summary>
    [ClassicSource("//labview/branches/2013/dev/source/resource/lvicon.trsc#17", Note = "ICN# 23500 - 23530")]
    public enum BlockDiagramFixedConstantType
    {
        /// <summary>
        /// The constant is carriage return.
        /// </summary>
        CarriageReturn,
        /// <summary>
        /// The constant is line feed.
        /// </summary>
        LineFeed,
        /// <summary>
        /// The constant is tab.
        /// </summary>
        Tab,
        /// <summary>
        /// The constant is an empty string.
        /// </summary>
        EmptyString,
        /// <summary>
        /// The constant is pi.
        /// </summary>
        Pi,
        /// <summary>
        /// The constant is 2 * pi.
        /// </summary>
        TwoTimesPi,
        /// <summary>
        /// The constant is pi / 2.
        /// </summary>
        PiDividedByTwo,
        /// <summary>
        /// The constant is 1 / pi.
        /// </summary>
        ReciprocalOfPi,
        /// <summary>
        /// The constant is ln(pi).
        /// </summary>
        NaturalLogarithmOfPi,
        /// <summary>
        /// The constant is negative infinity.
        /// </summary>
        NegativeInfinity,
        /// <summary>
        /// The constant is Euler's number.
        /// </summary>
        EulersNumber,
        /// <summary>
        /// The constant is 1 / e.
        /// </summary>
        ReciprocalOfE,
        /// <summary>
        /// The constant is log(10,e).
        /// </summary>
        BaseTenLogarithmOfE,
        /// <summary>
        /// The constant is ln(10).
        /// </summary>
        NaturalLogarithmOf10,
        /// <summary>
        /// The constant is ln(2).
        /// </summary>
        NaturalLogarithmOfTwo,
        /// <summary>
        /// The constant is positive infinity.
        /// </summary>
        PositiveInfinity,
        /// <summary>
        /// The constant is Planck's constant.
        /// </summary>
        PlancksConstant,
        /// <summary>
        /// The constant is elementary charge.
        /// </summary>
        ElementaryCharge,
        /// <summary>
        /// The constant is the speed of light in a vacuum.
        /// </summary>
        SpeedOfLightInAVacuum,
        /// <summary>
        /// The constant is the gravitational constant.
        /// </summary>
        GravitationalConstant,
        /// <summary>
        /// The constant is the Avogadro Constant.
        /// </summary>
        AvogadroConstant,
        /// <summary>
        /// The constant is the Rydberg constant.
        /// </summary>
        RydbergConstant,
        /// <summary>
        /// The constant is the molar gas constant.
        /// </summary>
        MolarGasConstant,
        /// <summary>
        /// The constant is an empty path.
        /// </summary>
        EmptyPath,
        /// <summary>
        /// The constant is a not-a-path constant.
        /// </summary>
        NotAPath,
        /// <summary>
        /// The constant is end-of-line.
        /// </summary>
        EndOfLine,
        /// <summary>
        /// The constant is a not-a-refnum constant.
        /// </summary>
        NotARefnumConstant,
        /// <summary>
        /// The constant is not-a-tag constant.
        /// </summary>
        NotATag,
        /// <summary>
        /// The constant is DBL machine epsilon.
        /// </summary>
        DoubleMachineEpsilon,
        /// <summary>
        /// The constant is EXT machine epsilon.
        /// </summary>
        ExtendedMachineEpsilon,
        /// <summary>
        /// The constant is SGL machine epsilon.
        /// </summary>
        SingleMachineEpsilon
    }
}
