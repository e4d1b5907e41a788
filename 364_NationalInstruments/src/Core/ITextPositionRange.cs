namespace NationalInstruments.Core
{
    /// <summary>
    /// A range of text given by positions.
    /// </summary>
    public interface ITextPositionRange
    {
        /// <summary>
        /// Gets the line at which the range starts.
        /// </summary>
        int StartLine { get; }

        /// <summary>
        /// Gets the column at which the range starts.
        /// </summary>
        int StartColumn { get; }

        /// <summary>
        /// Gets the line at which the range ends.
        /// </summary>
        int EndLine { get; }

        /// <summary>
        /// Gets the column at which the range ends.
        /// </summary>
        int EndColumn { get; }

        /// <summary>
        /// Gets whether the range is invalid.
        /// </summary>
        bool IsInvalid { get; }
    }
}
