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
        CompareAggregates,
        // named by 133's converters; numbers not in the tree
        EqualityOnly,
        EqualityAndClusterTypeDefs,
        Interval,
        Compound,
    }
}
