namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// An enumeration containing the valid options for selecting text
    /// when a TextBox receives focus.
    /// </summary>
    public enum FocusSelectionMode
    {
        /// <summary>
        /// The caret is placed at the beginning of the text without selecting
        /// anything.
        /// </summary>
        Caret,

        /// <summary>
        /// The entire text is selected when the text box is activated.
        /// </summary>
        SelectAll
    }
}
