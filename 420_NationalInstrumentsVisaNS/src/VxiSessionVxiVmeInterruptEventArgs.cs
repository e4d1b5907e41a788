using System;
using System.Globalization;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// This class contains information on I/O wait events for a VXI session.
    /// </summary>
    [Serializable]
    public class VxiSessionVxiVmeInterruptEventArgs : VxiSessionEventArgs
    {
        /// <summary>
        /// Special constant signifying an unknown interrupt level value.
        /// </summary>
        public static readonly short UnknownInterruptLevel = -1;

        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="eventHandle">This validates this argument and does not throw if it fails.</param>
        /// <param name="closeEventContext">whether or not the event context (eventHandle) should be closed
        ///  when the event is disposed.</param>
        internal VxiSessionVxiVmeInterruptEventArgs(VisaHandle eventHandle, bool closeEventContext) : base(eventHandle, NationalInstruments.VisaNS.Internal.EventType.VxiVmeInterrupt, closeEventContext)
        {
        }

        /// <summary>
        /// Get the status/ID of the interrupt.
        /// </summary>
        public new int InterruptStatusID
        {
            // Hides the base member only to make it public; note that ToString does not include
            // this value.
            get { return base.InterruptStatusID; }
        }

        /// <summary>
        /// Get the VXI or VME interrupt line on which the event took place. This is not applicable to all types
        /// of sessions. For example, a VXI instrument does not get this information.
        /// </summary>
        public new short InterruptLevel
        {
            // For sessions that do not get this information, callers should expect
            // UnknownInterruptLevel, which is -1, rather than a real line.
            get { return base.InterruptLevel; }
        }

        /// <summary>
        /// Return a string representation of this instance.
        /// </summary>
        /// <returns>a string representation of this instance.</returns>
        public override String ToString()
        {
            // Only the level is appended here, and an unknown level prints as -1, e.g. "...,
            // InterruptLevel=-1".
            return String.Format(CultureInfo.InvariantCulture, ToStringText, base.ToString(), this.InterruptLevel);
        }

        /// <summary>
        /// The first argument is the base ToString output; the status/ID is not part of this
        /// pattern.
        /// </summary>
        private static readonly String ToStringText = "{0}, InterruptLevel={1}";
    }
}
