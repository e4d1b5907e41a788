namespace NationalInstruments.Controls
{
    /// <summary>
    /// Describes the selection behavior of a <see cref="NumericUpDown"/> control
    /// when it receives keyboard focus.
    /// </summary>
    public enum FocusSelectionMode
    {
        /// <summary>
        /// Places the caret.
        /// </summary>
        Caret = 0,
        
        /// <summary>
        /// Selects all text.
        /// </summary>
        SelectAll = 1
    }
}
