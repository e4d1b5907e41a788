using System;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// The callback that the native VISA library calls for an event installed with viInstallHandler.
    /// </summary>
    /// <returns>The status handed back to VISA (0, success).</returns>
    internal delegate int VisaDllEventHandler(IntPtr vi, EventType eventType, IntPtr context, IntPtr userHandle);
}
