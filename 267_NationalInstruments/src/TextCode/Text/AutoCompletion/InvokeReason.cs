namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// Identifies what triggered the display of a <see cref="TextCodeSourceCodeEditor">TextCodeSourceCodeEditor</see> code-completion overload list.
    /// </summary>
    public enum InvokeReason
    {
        /// <summary>
        /// The overload list was shown explicitly by the user.
        /// </summary>
        Explicit,
        
        /// <summary>
        /// The overload list was triggered by text being typed.
        /// </summary>
        WordStart,

        /// <summary>
        /// The list of parameters was shown as the user typed.
        /// </summary>
        Typing,

        /// <summary>
        /// The list of parameters should show because of the code-completion item selection changed.
        /// </summary>
        SelectionChange,

        /// <summary>
        /// The caret moved.
        /// </summary>
        CaretMoved,

        /// <summary>
        /// A character was deleted.
        /// </summary>
        CharacterDeleted
    }
}
