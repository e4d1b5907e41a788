using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Options for SetWindowPosition native calls
    /// </summary>
    [Flags]
    public enum SetWindowPositionTypes
    {
        /// <summary>
        /// Ignores the RECT provided and re-generates the WM_NC stuff
        /// </summary>
        FrameChanged = 0x0020,
        /// <summary>
        /// Do not move the window when setting the position
        /// </summary>
        NoMove = 0x0002,
        /// <summary>
        /// Do not size the window when setting the position
        /// </summary>
        NoSize = 0x0001,
        /// <summary>
        /// Do not activate the window
        /// </summary>
        NoActivate = 0x0010,
        /// <summary>
        /// Do not change the Z-order when setting the position
        /// </summary>
        NoZOrder = 0x0004,
    }
}
