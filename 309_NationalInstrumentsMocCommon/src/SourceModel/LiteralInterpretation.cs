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
    }
}
