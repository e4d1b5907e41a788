namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// How a comparison node compares arrays.
    /// </summary>
    public enum ComparisonMode
    {
        /// <summary>Compare element-wise.</summary>
        CompareElements,

        /// <summary>Compare the aggregates as a whole.</summary>
        CompareAggregates
    }
}
