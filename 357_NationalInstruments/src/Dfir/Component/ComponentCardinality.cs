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

        // Named by the component editor's subtypes: none allowed (never), any number allowed, at most one.
        Disallowed = Zero,
        Never = Zero,
        Allowed = ZeroOrMore,
        ZeroOrOne = 4,
    }
}
