namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Bounds on the range of a case selector.
    /// </summary>
    enum CaseSelectorRangeBound
    {
        /// <summary>
        /// The case selector range is bounded to the low end of the range.
        /// </summary>
        Low,
        /// <summary>
        /// The case selector range is bounded to the high end of the range.
        /// </summary>
        High
    }
}
