/*
 * Opens a session to a GPIB interface board through the base constructor and drives its REN line.
 * SendRemoteLocalCommand maps the managed mode to its native code and throws when viGpibControlREN
 * reports failure.
 */
using Ivi.Visa;
using NationalInstruments.Visa.Internal;

namespace NationalInstruments.Visa
{
    /// <summary>A session to a GPIB interface board (resource class INTFC).</summary>
    public sealed class GpibInterface : MessageBasedSession
    {
        public GpibInterface(string resourceName, AccessModes accessModes, int openTimeout, bool checkResourceType)
            : base(resourceName, accessModes, openTimeout, checkResourceType) { }

        public void SendRemoteLocalCommand(GpibInterfaceRemoteLocalMode mode)
        {
            // A disposed session fails here, before VisaHandle is touched.
            CheckDisposedAndThrow();
            CheckStatusAndThrow(NativeMethods.viGpibControlREN(VisaHandle, RemoteLocalModeMap.ToNative(mode)));
        }
    }
}
