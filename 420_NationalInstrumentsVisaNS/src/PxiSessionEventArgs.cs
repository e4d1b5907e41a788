using System;
using System.Globalization;

namespace NationalInstruments.VisaNS {
    
    /// <summary>
    /// Contains the information associated with a PXI session event.
    /// </summary>
    [Serializable]
    public class PxiSessionEventArgs : VisaEventArgs {

        /// <summary>
        /// Internal so only the library builds these; closeEventContext is handed to the base,
        /// which owns the event context.
        /// </summary>
        internal PxiSessionEventArgs(Internal.VisaHandle eventHandle, Internal.EventType eventType, bool closeEventContext)
            : base(eventHandle, eventType, closeEventContext) {}
        
        /// <summary>
        /// Gets the receive interrupt sequence number.
        /// </summary>
        public short ReceiveInterruptSequence {
            get {
                return PxiReceiveInterruptSequence;
            }
        }

        /// <summary>
        /// Gets the receive interrupt data.
        /// </summary>
        [CLSCompliant(false)]
        public uint ReceiveInterruptData {
            get {
                return PxiReceiveInterruptData;
            }
        }

        /// <summary>
        /// Specifies the type of event that occurred.
        /// </summary>
        public PxiSessionEventType EventType {
            get {
                // The base maps the raw event type into PxiSessionEventType, and the cast relies
                // on that enum type being passed in.
                return (PxiSessionEventType)GetEventType(typeof(PxiSessionEventType));
            }
        }

        /// <summary>
        /// Returns the class name and event type.
        /// </summary>
        public override string ToString() {
            // Invariant culture keeps the text the same on every machine locale.
            return string.Format(CultureInfo.InvariantCulture, ToStringText, GetType().Name, EventType);
        }

        private static readonly string ToStringText = "{0}: EventType={1}";
    }
}
