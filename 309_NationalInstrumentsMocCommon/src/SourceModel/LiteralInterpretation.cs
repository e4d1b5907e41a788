namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// How a literal is interpreted.
    /// </summary>
    public enum LiteralInterpretation
    {
        /// <summary>
        /// Unset means no interpretation has been chosen yet.
        /// </summary>
        Unset = 0,
        Numeric = 1,
        Exact = 2,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        AnyText = 3,
        SignalingLiteral = 4,
        // Named by 238's multirate diagram (next free value, number not in the tree): a literal made for a terminal reads its text as an integer.
        Integer = 5,
    }
}
