using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Denotes the kind of comparison the node is supposed to perform
    /// </summary>
    public enum ComparisonNodeKind
    {
        /// <summary>
        /// Invalid comparison
        /// </summary>
        None = 0,

        /// <summary>
        /// In Range and coerce comparison
        /// </summary>
        InRangeAndCoerce,

        /// <summary>
        /// Equals comparison
        /// </summary>
        IsEqual,

        /// <summary>
        /// Greater Than comparison
        /// </summary>
        IsGreater,

        /// <summary>
        /// Greater Than or equal to comparison
        /// </summary>
        IsGreaterOrEqual,

        /// <summary>
        /// Less Than comparison
        /// </summary>
        IsLess,

        /// <summary>
        /// Less Than or equal to comparison
        /// </summary>
        IsLessOrEqual,

        /// <summary>
        /// Not Equals comparison
        /// </summary>
        IsNotEqual,

        /// <summary>
        /// Max and Min comparison
        /// </summary>
        MaxAndMin
    }
}
