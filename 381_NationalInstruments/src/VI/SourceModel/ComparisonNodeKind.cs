namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// To be used as ElementDefinitionData in NationalInstruments.SourceModel.ModelElement instances 
    /// created by the various comparison node classes.
    /// </summary>
    public enum ComparisonNodeKind
    {
        /// <summary>
        /// None is the default value (zero), so an element without a kind set reads as no
        /// comparison node rather than a real comparison.
        /// </summary>
        None,
        InRangeAndCoerce,
        IsEqual,
        IsGreater,
        IsGreaterOrEqual,
        IsLess,
        IsLessOrEqual,
        IsNotEqual,
        MaxAndMin
    }
}
