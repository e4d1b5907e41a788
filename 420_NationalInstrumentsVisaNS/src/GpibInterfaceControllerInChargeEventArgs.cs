using System;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// The event data of a GPIB interface session's ControllerInCharge events.
    /// </summary>
    [Serializable]
    public class GpibInterfaceControllerInChargeEventArgs : GpibInterfaceEventArgs
    {
        internal GpibInterfaceControllerInChargeEventArgs(VisaHandle eventHandle, bool closeEventContext)
            : base(eventHandle, EventType.GpibControllerInCharge, closeEventContext)
        {
        }
    }
}
