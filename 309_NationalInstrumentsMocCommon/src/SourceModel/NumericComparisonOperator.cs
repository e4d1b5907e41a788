namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Operators used to compare numbers.
    /// </summary>
    public enum NumericComparisonOperator
    {
        /// <summary>
        /// Explicit values; add new operators at the end.
        /// </summary>
        GreaterThan = 0,
        GreaterThanOrEqual = 1,
        Equal = 2,
        NotEqual = 3,
        LessThan = 4,
        LessThanOrEqual = 5,
    }
}
