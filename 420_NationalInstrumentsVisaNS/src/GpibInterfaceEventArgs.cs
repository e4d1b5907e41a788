using System;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// The event data of a GPIB interface session's events.
    /// </summary>
    [Serializable]
    public class GpibInterfaceEventArgs : VisaEventArgs
    {
        internal GpibInterfaceEventArgs(VisaHandle eventHandle, EventType eventType, bool closeEventContext)
            : base(eventHandle, eventType, closeEventContext)
        {
        }
    }
}
