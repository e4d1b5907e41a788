namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// Specifies how the TextBlock should handle extra text in Silverlight 5.
    /// </summary>
    public enum TextTrimming
    {
        /// <summary>
        /// No trimming. If there is too much text, the text goes out-of-bound.
        /// </summary>
        None,

        /// <summary>
        /// Text goes from beginning to the first extra character, then an ellipsis is used.
        /// </summary>
        CharacterEllipsis
    }
}
