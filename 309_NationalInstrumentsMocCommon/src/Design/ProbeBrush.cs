namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Available probe brushes.
    /// </summary>
    public enum ProbeBrush
    {
        /// <summary>
        /// Brush for probe that observes a single value.
        /// </summary>
        SingleValueProbeBrush,

        /// <summary>
        /// Brush for probe that observes a list of values.
        /// </summary>
        SamplingProbeBrush,
    }
}
