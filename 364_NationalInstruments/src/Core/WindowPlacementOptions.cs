using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Values match the Windows WINDOWPLACEMENT flag bits one for one, so keep the numbers
    /// unchanged.
    /// </summary>
    [Flags]
    public enum WindowPlacementOptions : uint
    {
        /// <summary>
        /// Zero sets no bit, so the minimized position is ignored.
        /// </summary>
        None = 0,
        /// <summary>
        /// Zero implies that the minimized position (provided by the window itself) should be ignored
        /// and the NormalPosition (from WINDOWPLACEMENT) should be used.
        /// </summary>
        SetMinimizedWindowPosition = 1,

        /// <summary>
        /// Restores the window in a maximized state.
        /// </summary>
        RestoreToMaximized = 2,

        /// <summary>
        /// If the calling thread does not own the window's thread's input queue, the system posts the request
        /// asynchronously; otherwise, the operation occurs synchronously.
        /// </summary>
        AsyncWindowPlacement = 4
    }
}
