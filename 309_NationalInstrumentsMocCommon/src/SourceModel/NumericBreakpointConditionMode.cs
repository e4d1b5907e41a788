namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The modes of a numeric breakpoint condition.
    /// </summary>
    public enum NumericBreakpointConditionMode
    {
        /// <summary>
        /// BetweenValues and OutsideValues take two bounds; SingleValue takes one with a comparison
        /// operator.
        /// </summary>
        SingleValue = 0,
        BetweenValues = 1,
        OutsideValues = 2,
    }
}
