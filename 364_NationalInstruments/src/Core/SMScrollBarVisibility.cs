namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains the values used to set visiblity for ScrollBars
    /// </summary>
    public enum SMScrollBarVisibility
    {
        /// <summary>
        /// ScrollBar always visible. Blank space occurs when not needed.
        /// </summary>
        Visible,
        /// <summary>
        /// No scroll bars. Forced invisibility.
        /// </summary>
        Hidden,
        /// <summary>
        /// Scroll bars are always available. They may not be visible but scrolling is possible through them
        /// or mouse/keyboard operations.  Scroll bars must be disabled when not needed.
        /// </summary>
        Auto,
        /// <summary>
        /// Scroll bars are visible but can not be scrolled as no content occupies the viewport.
        /// </summary>
        Disabled
    };
}
