namespace NationalInstruments.Shell
{
    /// <summary>
    /// Enumeration of possibilities for keyboard focus when a user moves to a window.
    /// </summary>
    public enum ActivationFocusMode
    {
        /// <summary>
        /// Focus is not explicitly moved to the window that was switched to.
        /// </summary>
        NeverFocus,

        /// <summary>
        /// Focus is explicitly moved to the window (if possible) regardless of whether
        /// focus moved there without user input.
        /// </summary>
        AlwaysFocus,

        /// <summary>
        /// Focus is explicitly moved to the window (if possible), but only if the user
        /// moved to the window some way other than clicking on it.
        /// </summary>
        FocusOnSwitch
    }
}
