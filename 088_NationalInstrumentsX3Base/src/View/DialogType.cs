namespace NationalInstruments.X3.Base.View
{
    /// <summary>
    /// Types of base dialogs.
    /// </summary>
    public enum DialogType
    {
        /// <summary>
        /// Message dialog.
        /// </summary>
        Message,

        /// <summary>
        /// Warning dialog.
        /// </summary>
        Warning,

        /// <summary>
        /// Error dialog.
        /// </summary>
        Error,

        /// <summary>
        /// String prompt dialog.
        /// </summary>
        StringPrompt
    }
}
