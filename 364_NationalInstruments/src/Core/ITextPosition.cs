namespace NationalInstruments.Core
{
    /// <summary>
    /// A position in text: a line and a column.
    /// </summary>
    public interface ITextPosition
    {
        /// <summary>
        /// Gets the zero-based line.
        /// </summary>
        int Line { get; }

        /// <summary>
        /// Gets the one-based line.
        /// </summary>
        int DisplayLine { get; }

        /// <summary>
        /// Gets the zero-based column.
        /// </summary>
        int Column { get; }

        /// <summary>
        /// Gets whether the position is invalid.
        /// </summary>
        bool IsInvalid { get; }
    }
}
