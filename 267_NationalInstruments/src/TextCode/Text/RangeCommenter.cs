namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Defines text commenting support for a multi-line, start/end language.
    /// </summary>
    public sealed class RangeCommenter : ICommenter
    {
        /// <summary>
        /// Initializes a new instance of the RangeCommenter class.
        /// </summary>
        /// <param name="startDelimiter">The start delimiter of the range comment.</param>
        /// <param name="endDelimiter">The end delimiter of the range comment.</param>
        public RangeCommenter(string startDelimiter, string endDelimiter)
        {
            // Both delimiters are stored as given, with no check that they are non-empty or
            // differ. Private setters keep them fixed after construction.
            StartDelimiter = startDelimiter;
            EndDelimiter = endDelimiter;
        }

        #region ICommenter

        /// <summary>
        /// Defines the language's comment start delimiter characters.
        /// </summary>
        public string StartDelimiter
        {
            get;
            private set;
        }

        /// <summary>
        /// Defines the language's comment end delimiter characters.
        /// </summary>
        public string EndDelimiter
        {
            get;
            private set;
        }

        #endregion
    }
}
