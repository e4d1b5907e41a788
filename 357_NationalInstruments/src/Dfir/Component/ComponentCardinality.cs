namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Values are codes, not counts: ZeroOrMore is 2, OneOrMore is 3.
    /// </summary>
    public enum ComponentCardinality
    {
        Zero = 0,
        One = 1,
        ZeroOrMore = 2,
        OneOrMore = 3,
    }
}
