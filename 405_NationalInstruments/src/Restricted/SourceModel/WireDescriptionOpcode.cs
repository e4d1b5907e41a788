/*
 * Numbers the operations of a wire description, from 0 for None through 8 for Branch, each with an
 * explicit value.
 */
namespace NationalInstruments.Restricted.SourceModel
{
    internal enum WireDescriptionOpcode
    {
        None = 0,
        RelativeMove = 1,
        AbsoluteMove = 2,
        RelativeHorizontalMove = 3,
        AbsoluteHorizontalMove = 4,
        RelativeVerticalMove = 5,
        AbsoluteVerticalMove = 6,
        Terminate = 7,
        Branch = 8,
    }
}
