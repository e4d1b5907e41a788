namespace NationalInstruments.TextCode.Text.AutoCompletion
{
    /// <summary>
    /// The reason the user invoked the suggestions
    /// </summary>
    public enum InvokeReason
    {
        /// <summary>
        /// The user explicitly asked for suggestions.
        /// </summary>
        Explicit,
        /// <summary>
        /// The user started a word.
        /// </summary>
        WordStart,
        /// <summary>
        /// The user is typing
        /// </summary>
        Typing,
        /// <summary>
        /// The selection has changed
        /// </summary>
        SelectionChange
    }
}
