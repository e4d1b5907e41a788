namespace NationalInstruments.Comparison
{
    /// <summary>
    /// A rule that marks which results (or groups) belong together.
    /// </summary>
    public interface ICompareResultGroupingRule<T> where T : class
    {
        /// <summary>Marks the related results in the marker.</summary>
        void MarkGroupResult(GroupMarkerBase<T> marker);
    }
}
