namespace NationalInstruments.Core
{
    /// <summary>
    /// The icon a message box shows.
    /// </summary>
    public enum NIMessageBoxImage
    {
        None = 0,
        Error,
        Question,
        Exclamation,
        Asterisk,
        SpinningProgress,
        Custom,

        /// <summary>The information image: the asterisk's, as in WPF's message box.</summary>
        Information = Asterisk,

        /// <summary>The warning image: the exclamation mark's, as in WPF's message box.</summary>
        Warning = Exclamation,

        // Named by the system designer's operation progress box (no button, the spinning progress image).
        Progress = SpinningProgress,
    }
}
