using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Window procedure callback function.
    /// </summary>
    /// <param name="hWnd">Handle of window.</param>
    /// <param name="msg">Message id.</param>
    /// <param name="wParam">First operand.</param>
    /// <param name="lParam">Second operand.</param>
    /// <returns>The result of the operation depends on the message.</returns>
    public delegate IntPtr WndProc(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
}
