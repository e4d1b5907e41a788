namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting
{
    /// <summary>
    /// Holds information about a single whitespace character.
    /// </summary>
    /// <remarks>For internal use only.</remarks>
    class TextWhitespaceChar
    {
        /// <summary>
        /// A whitespace character, and below it, its index in the text source.
        /// </summary>
        public char Character { get; set; }
        public int TextSourceCharacterIndex { get; set; }
    }
}
