using System;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// The event data of a GPIB interface session's Trigger events.
    /// </summary>
    [Serializable]
    public class GpibInterfaceTriggerEventArgs : GpibInterfaceEventArgs
    {
        internal GpibInterfaceTriggerEventArgs(VisaHandle eventHandle, bool closeEventContext)
            : base(eventHandle, EventType.Trigger, closeEventContext)
        {
        }
    }
}
