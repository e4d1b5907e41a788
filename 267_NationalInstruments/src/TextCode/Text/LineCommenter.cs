namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Defines text commenting support for a single-line, start-only language.
    /// </summary>
    public sealed class LineCommenter : ICommenter
    {
        /// <summary>
        /// Initializes a new instance of the LineCommenter class.
        /// </summary>
        /// <param name="startDelimiter">The start delimiter of the line comment.</param>
        public LineCommenter(string startDelimiter)
        {
            // The delimiter is stored as given, with no null or empty check. The private setter
            // means it never changes afterwards.
            StartDelimiter = startDelimiter;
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

        #endregion
    }
}
