using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides an enumeration of the different styles hints used by the FrontPanel Window HWND
    /// to disable/enable various resizing features (using SMWindowManager).
    /// </summary>
    [Flags]
    public enum SizingDirections
    {
        None = 0,
        Vertical = 1,
        Horizontal = 2,
        /// <summary>
        /// Both is the union of the two single bits, so its value is 3.
        /// </summary>
        Both = Vertical | Horizontal
    };
}
