using System;
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    /// <summary>
    /// Defines the signature for event callback in the native VISA library.
    /// </summary>
    /// <param name="vi">Unique logical identifier to a session.</param>
    /// <param name="eventType">Logical event identifier. </param>
    /// <param name="context">Handle returned by viWaitOnEvent or vi_event_t passed to handler.</param>
    /// <param name="userHandle">The user handle passed in by viInstallHandler.</param>
    /// <returns>Returned by handler to the VISA system.</returns>
    internal delegate int VisaDllEventHandler(
        IntPtr vi,
        EventType eventType,
        IntPtr context,
        IntPtr userHandle);
}
