namespace NationalInstruments.Core
{
    /// <summary>
    /// Contains commands for running system
    /// </summary>
    public enum SystemCommandMessage
    {
        /// <summary>
        /// Null is zero, outside the 0xF000 range that every other member uses, so it names no
        /// command. The other values match the Windows SC_ system command codes, so renumbering
        /// them breaks that match. Windows uses the low four bits of a received system command
        /// internally, so mask with 0xFFF0 before comparing. Example: Separator 0xF00F masked gives
        /// 0xF000, the same as Size.
        /// </summary>
        Null = 0x0000,
        /// <summary>
        /// Resizes the window.
        /// </summary>
        Size = 0xF000,
        /// <summary>
        /// Moves the window.
        /// </summary>
        Move = 0xF010,
        /// <summary>
        /// Minimizes the window.
        /// </summary>
        Minimize = 0xF020,

        /// <summary>
        /// Maximizes the window.
        /// </summary>
        Maximize = 0xF030,
        /// <summary>
        /// Moves to the next window.
        /// </summary>
        NextWindow = 0xF040,
        /// <summary>
        /// Moves to the previous window.
        /// </summary>
        PreviousWindow = 0xF050,
        /// <summary>
        /// Closes the window.
        /// </summary>
        Close = 0xF060,
                /// <summary>
        /// Scrolls vertically.
        /// </summary>
        VScroll = 0xF070,
        /// <summary>
        /// Scrolls horizontally.
        /// </summary>
        HScroll = 0xF080,
        /// <summary>
        /// Retrieves the window menu as a result of a mouse click.
        /// </summary>
        MouseMenu = 0xF090,
        /// <summary>
        /// Retrieves the window menu as a result of a keystroke.
        /// </summary>
        KeyMenu = 0xF100,
        /// <summary>
        /// Arranges the minimized windows.
        /// </summary>
        Arrange = 0xF110,
        /// <summary>
        /// Restores the window to its normal position and size.
        /// </summary>
        Restore = 0xF120,
        /// <summary>
        /// Activates the Start menu.
        /// </summary>
        TaskList = 0xF130,
        /// <summary>
        /// Executes the screen saver application.
        /// </summary>
        ScreenSave = 0xF140,
        /// <summary>
        /// Activates the window associated with the application-specific hot key.
        /// </summary>
        Hotkey = 0xF150,
        /// <summary>
        /// Selects the default menu item
        /// </summary>
        Default = 0xF160,
        /// <summary>
        /// Sets the state of the display.
        /// </summary>
        MonitorPower = 0xF170,
        /// <summary>
        /// Enters help mode.
        /// </summary>
        ContextHelp = 0xF180,
        /// <summary>
        /// Used by system internally.
        /// </summary>
        Separator = 0xF00F
    }
}
