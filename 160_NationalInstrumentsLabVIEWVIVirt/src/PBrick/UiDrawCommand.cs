namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// Each value is the sub-command code sent to the display, so renumbering or reordering members
    /// changes what the device draws.
    /// </summary>
    public enum UiDrawCommand
    {
        /// <summary>
        /// Updates the screen display.
        /// </summary>
        Update = 0x00,

        /// <summary>
        /// Clears the display.
        /// </summary>
        Clean = 0x01,

        /// <summary>
        /// Sets or clears a specific pixel in the display
        /// </summary>
        Pixel = 0x02,

        /// <summary>
        /// Draws a line between two points in the display
        /// </summary>
        Line = 0x03,

        /// <summary>
        /// Draws a specified circle in the display
        /// </summary>
        Circle = 0x04,

        /// <summary>
        /// Draws a text starting a specific point in the display
        /// </summary>
        Text = 0x05,

        /// <summary>
        /// Draws an icon starting a specific point in the display
        /// </summary>
        Icon = 0x06,

        /// <summary>
        /// Loads a picture image from the specified.
        /// </summary>
        Picture = 0x07,

        /// <summary>
        /// Displays a numeric value with specified precision
        /// </summary>
        Value = 0x08,

        /// <summary>
        /// Fills a rectangle in the display
        /// </summary>
        FillRect = 0x09,

        /// <summary>
        /// Draws a rectangle in the display.
        /// </summary>
        Rect = 0x0A,

        /// <summary>
        /// Draws the system notification message box
        /// </summary>
        Notification = 0x0B,

        /// <summary>
        /// Draws the system question window.
        /// </summary>
        Question = 0x0C,

        /// <summary>
        ///  Draws the system keyboard
        /// </summary>
        Keyboard = 0x0D,

        /// <summary>
        /// Draws the selection list for project NXTs
        /// </summary>
        PjrojectSelect = 0x0E,

        /// <summary>
        /// Draws the App Selection Screen.
        /// </summary>
        AppSelect = 0x0F,

        /// <summary>
        /// Fills a rectangular area in the display with inverse colors
        /// </summary>
        InverseRect = 0x10,

        /// <summary>
        /// Selects the font in bigger or normal size
        /// </summary>
        SelectFont = 0x11,

        /// <summary>
        /// Draws a thick long line on the device (EV3 only)
        /// </summary>
        TopLine = 0x12,

        /// <summary>
        /// Erase the window where the brick is drawing (EV3 only)
        /// </summary>
        EraseWindow = 0x13,

        /// <summary>
        /// Select the draw cachedual/shared (EV3 only)
        /// </summary>
        CacheSelect = 0x14,

        /// <summary>
        /// Draws a dotted line (EV3 only)
        /// </summary>
        DotLine = 0x15,

        /// <summary>
        /// Draws a numeric value with specified precision and encoding (EV3 only)
        /// </summary>
        ViewValue = 0x16,
    }
}
