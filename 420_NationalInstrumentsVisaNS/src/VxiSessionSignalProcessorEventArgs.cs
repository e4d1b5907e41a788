using System;
using System.Globalization;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// This class contains information on I/O wait events for a VXI session.
    /// </summary>
    [Serializable]
    public class VxiSessionSignalProcessorEventArgs : VxiSessionEventArgs
    {
        /// <summary>
        /// Constructs a new instance of this class.
        /// </summary>
        /// <param name="eventHandle">This validates this argument and does not throw if it fails.</param>
        /// <param name="closeEventContext">whether or not the event context (eventHandle) should be closed
        ///  when the event is disposed.</param>
        internal VxiSessionSignalProcessorEventArgs(VisaHandle eventHandle, bool closeEventContext) : base(eventHandle, NationalInstruments.VisaNS.Internal.EventType.VxiSignalProcessor, closeEventContext)
        {
        }

        /// <summary>
        /// Get a status parameter set by a signal processor.
        /// </summary>
        public new int StatusID
        {
            // Hides the base member only to make it public here; the value comes straight from the
            // base class, read from the event handle.
            get { return base.StatusID; }
        }

        /// <summary>
        /// Return a string representation of this instance.
        /// </summary>
        /// <returns>a string representation of this instance.</returns>
        public override String ToString()
        {
            // Appends the status to the base text, e.g. "VxiSessionSignalProcessorEventArgs:
            // EventType=VxiSignalProcessor, StatusID=5".
            return String.Format(CultureInfo.InvariantCulture, ToStringText, base.ToString(), this.StatusID);
        }

        /// <summary>
        /// The first argument is the base ToString output, so any change to the base pattern shows
        /// up in this text as well.
        /// </summary>
        private static readonly String ToStringText = "{0}, StatusID={1}";
    }
}
