using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Resources;

using NationalInstruments;
using NationalInstruments.VisaNS;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Provides the event data for the <see cref="MessageBasedSession.ServiceRequest"/> and the 
    /// <see cref="MessageBasedSession.Trigger"/> events.
    /// </summary>
    [Serializable]
    public class MessageBasedSessionEventArgs : VisaEventArgs
        {
        /// <summary>
        /// The closeEventContext flag is passed straight through to the base class, which decides
        /// what happens to the event handle.
        /// </summary>
        internal MessageBasedSessionEventArgs(VisaHandle eventHandle, EventType eventType, bool closeEventContext)
            : base(eventHandle, eventType, closeEventContext)
            {
            }

        /// <summary>
        /// Gets the message based session event type for which the event occurred.
        /// </summary>
        public MessageBasedSessionEventType EventType => (MessageBasedSessionEventType)GetEventType(typeof(MessageBasedSessionEventType));

        /// <summary>
        /// Returns a <see cref="String" /> that represents the current <see cref="Object" />.
        /// </summary>
        /// <returns>A <see cref="String"/> containing a fully qualified type name.</returns>
        public override string ToString()
            {
            // Formatting uses the invariant culture, so the text is the same on every machine. For
            // example: "MessageBasedSessionEventArgs: EventType=ServiceRequest".
            return string.Format(CultureInfo.InvariantCulture, ToStringText, GetType().Name, EventType);
            }

        private static readonly string ToStringText = "{0}: EventType={1}";
        }
}
