using System;
using System.Globalization;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// This class contains information on I/O wait events for a VXI session.
    /// </summary>
    [Serializable]
    public class VxiSessionEventArgs : VisaEventArgs
    {
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="eventHandle">This validates this argument and does not throw if it fails.</param>
        /// <param name="eventType">This validates this argument and throws if it fails.</param>
        /// <param name="closeEventContext">whether or not the event context (eventHandle) should be closed
        ///  when the event is disposed.</param>
        internal VxiSessionEventArgs(VisaHandle eventHandle, EventType eventType, bool closeEventContext) : base(eventHandle, eventType, closeEventContext)
        {
        }

        /// <summary>
        /// Get the type of this event.
        /// </summary>
        public new VxiSessionEventType EventType
        {
            // The cast is valid only because GetEventType is given the VxiSessionEventType enum
            // type, so both must name the same enum; this hides the base EventType with the
            // VXI-specific one.
            get { return (VxiSessionEventType)GetEventType(typeof(VxiSessionEventType)); }
        }

        /// <summary>
        /// Return a string representation of this instance.
        /// </summary>
        /// <returns>a string representation of this instance.</returns>
        public override String ToString()
        {
            // InvariantCulture keeps the text the same on every machine, and GetType().Name gives
            // the runtime subclass name, so derived classes reuse this as their prefix, e.g.
            // "VxiSessionTriggerEventArgs: EventType=Trigger".
            return String.Format(CultureInfo.InvariantCulture, ToStringText, this.GetType().Name, this.EventType);
        }

        /// <summary>
        /// The pattern takes two arguments in order: the type name, then the event type.
        /// </summary>
        private static readonly String ToStringText = "{0}: EventType={1}";
    }
}
