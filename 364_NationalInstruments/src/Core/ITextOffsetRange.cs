namespace NationalInstruments.Core
{
    /// <summary>
    /// A range of text given by offsets.
    /// </summary>
    public interface ITextOffsetRange
    {
        /// <summary>
        /// Gets the offset at which the range starts.
        /// </summary>
        int StartOffset { get; }

        /// <summary>
        /// Gets the offset at which the range ends.
        /// </summary>
        int EndOffset { get; }

        /// <summary>
        /// Gets whether the range is invalid.
        /// </summary>
        bool IsInvalid { get; }
    }
}
