namespace NationalInstruments.TextCode.Text.Editor
{
    // Written new (declared in no file; their namespace is the one Extensions.cs imports, which no part declares): the
    // characters the C parsing helpers compare a text's characters with, only those they name: the line ends
    // (TextChars) and the C source characters (TextCharsCCode).

    /// <summary>
    /// Line-end characters.
    /// </summary>
    internal static class TextChars
    {
        /// <summary>A line feed.</summary>
        public const char LF = '\n';

        /// <summary>A carriage return.</summary>
        public const char CR = '\r';
    }

    /// <summary>
    /// Characters of C source text.
    /// </summary>
    internal static class TextCharsCCode
    {
        /// <summary>The null character (nothing read).</summary>
        public const char Null = '\0';

        /// <summary>A line feed.</summary>
        public const char LF = '\n';

        /// <summary>The escape character of C's string and character constants.</summary>
        public const char EscapeCharacter = '\\';

        /// <summary>The quote of a character constant.</summary>
        public const char SingleQuote = '\'';

        /// <summary>The quote of a string constant.</summary>
        public const char DoubleQuote = '"';

        /// <summary>A slash (comments begin with one).</summary>
        public const char Slash = '/';
    }
}
