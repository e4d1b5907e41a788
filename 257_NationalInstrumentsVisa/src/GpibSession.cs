/*
 * Does the same REN control as the board session, but for one GPIB instrument. It takes the
 * instrument-side mode enum, which RemoteLocalModeMap.ToNative converts through its own overload.
 */
using Ivi.Visa;
using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    /// <summary>A session to a GPIB instrument (resource class ALRIREN).</summary>
    public sealed class GpibSession : MessageBasedSession
    {
        public GpibSession(string resourceName, AccessModes accessModes, int openTimeout, bool checkResourceType)
            : base(resourceName, accessModes, openTimeout, checkResourceType) { }

        public void SendRemoteLocalCommand(GpibInstrumentRemoteLocalMode mode)
        {
            // Disposal is checked before VisaHandle is used.
            CheckDisposedAndThrow();
            CheckStatusAndThrow(NativeMethods.viGpibControlREN(VisaHandle, RemoteLocalModeMap.ToNative(mode)));
        }
    }
}
