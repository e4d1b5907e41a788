namespace NationalInstruments.Controls
{
    /// <summary>
    /// A guideline that guideline layouts position items against.
    /// </summary>
    public interface IGuideline
    {
        /// <summary>
        /// Gets the id of the guideline.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the start margin offset of the guideline.
        /// </summary>
        double StartMargin { get; }

        /// <summary>
        /// Gets the end margin offset of the guideline.
        /// </summary>
        double EndMargin { get; }

        /// <summary>
        /// Gets the percentage of the guideline relative to the size.
        /// </summary>
        double Percentage { get; }

        /// <summary>
        /// Gets the percentage of the guideline used when resolving the size of the opposite dimension.
        /// </summary>
        double OppositeDimensionPercentage { get; }

        /// <summary>
        /// Gets the id of the guideline used as the reference frame of this one.
        /// </summary>
        string RelativeTo { get; }

        /// <summary>
        /// Gets the id of the guideline at which this guideline begins.
        /// </summary>
        string RelativeStart { get; }

        /// <summary>
        /// Gets the id of the guideline at which this guideline ends.
        /// </summary>
        string RelativeEnd { get; }

        /// <summary>
        /// Gets the id of the guideline which this guideline collapses to if the guideline it depends on is collapsed.
        /// </summary>
        string AutoCollapseTo { get; }

        /// <summary>
        /// Resolves the position of the guideline.
        /// </summary>
        double GetResolvedPosition(double totalSize, double oppositeDimensionSize);
    }
}
