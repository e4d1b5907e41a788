using System;
using System.Globalization;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// This class contains information on I/O wait events for a VXI session.
    /// </summary>
    [Serializable]
    public class VxiSessionTriggerEventArgs : VxiSessionEventArgs
    {
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="eventHandle">This validates this argument and does not throw if it fails.</param>
        /// <param name="closeEventContext">whether or not the event context (eventHandle) should be closed
        ///  when the event is disposed.</param>
        internal VxiSessionTriggerEventArgs(VisaHandle eventHandle, bool closeEventContext) : base(eventHandle, NationalInstruments.VisaNS.Internal.EventType.Trigger, closeEventContext)
        {
        }

        /// <summary>
        /// Get the trigger line on which the event took place.
        /// </summary>
        public TriggerLine TriggerLine
        {
            // Exposes the base value under the same name without new, so this property hides the
            // inherited one.
            get { return base.TriggerLine; }
        }

        /// <summary>
        /// Return a string representation of this instance.
        /// </summary>
        /// <returns>a string representation of this instance.</returns>
        public override String ToString()
        {
            // The trigger line is written by its enum name through an explicit ToString call, e.g.
            // "..., TriggerLine=Ttl0".
            return String.Format(CultureInfo.InvariantCulture, ToStringText, base.ToString(), this.TriggerLine.ToString());
        }

        /// <summary>
        /// The first argument is the base ToString output, which already holds the type name and
        /// event type.
        /// </summary>
        private static readonly String ToStringText = "{0}, TriggerLine={1}";
    }
}
