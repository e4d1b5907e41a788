namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's dynamic number, a numeric value whose type is decided by what the
    // user enters. The tree names only the type (361's DoubleValueFormatter checks the type it is asked to parse
    // against it), so it has no members.

    /// <summary>
    /// A numeric value whose numeric type is decided by its input.
    /// </summary>
    public struct DynamicNumber
    {
    }
}
