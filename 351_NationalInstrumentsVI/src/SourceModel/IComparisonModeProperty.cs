using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Simple interface that allows a static interface method to work on all nodes that
    /// represent ComparisonMode.
    /// </summary>
    public interface IComparisonModeProperty
    {
        /// <summary>
        /// Gets or sets whether the ComparisonMode.  Compare Elements indicates that the comparison
        /// is performed element-wise on 1-dimensional arrays.  Compare Aggregates indicates that
        /// the comparison is element-wise when one array is a scalar.
        /// </summary>
        ComparisonMode ComparisonMode { get; set; }
    }
}
