namespace NationalInstruments.TextCode.CLanguageParsing
{
    /// <summary>
    /// One code completion offered by libclang: the text to insert and the text that describes it.
    /// </summary>
    public class ClangCompletionResult
    {
        /// <summary>
        /// Creates a completion result.
        /// </summary>
        /// <param name="kind">The kind of entity the completion inserts.</param>
        /// <param name="text">The text the user types.</param>
        /// <param name="description">The whole completion, such as a function's signature.</param>
        public ClangCompletionResult(CursorKind kind, string text, string description)
        {
            Kind = kind;
            Text = text;
            Description = description;
        }

        /// <summary>
        /// Gets the kind of entity the completion inserts.
        /// </summary>
        public CursorKind Kind { get; private set; }

        /// <summary>
        /// Gets the text the user types.
        /// </summary>
        public string Text { get; private set; }

        /// <summary>
        /// Gets the whole completion, such as a function's signature.
        /// </summary>
        public string Description { get; private set; }
    }
}
