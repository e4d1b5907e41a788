using System;
using System.Globalization;
using NationalInstruments.VisaNS.Internal;

namespace NationalInstruments.VisaNS
{
    /// <summary> Class for holding all the event related data. </summary>
    [Serializable]
    public class SerialSessionEventArgs : VisaEventArgs
    {
        private static readonly String ToStringText = "{0}: EventType={1}";
        internal SerialSessionEventArgs( VisaHandle eventHandle, EventType eventType,
            bool closeEventContext ) : base( eventHandle, eventType, closeEventContext )
        {
        }

        /// <summary> Gets the event type. </summary>
        /// <value> The <see cref="T:NationalInstruments.VisaNS.SerialSessionEventType">event type</see>. </value>
        public SerialSessionEventType EventType
        {
            // The base class converts the raw event type into the serial-specific enum that is
            // passed in, so this cast matches that enum.
            get { return (SerialSessionEventType)GetEventType( typeof(SerialSessionEventType) ); }
        }

        /// <summary> Returns a <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />. </summary>
        /// <returns> A <see cref="T:System.String" /> that represents the current <see cref="T:System.Object" />. </returns>
        public override string ToString()
        {
            // The invariant culture keeps the text the same on every locale, for example
            // "SerialSessionEventArgs: EventType=..." built from the runtime type name.
            return string.Format( CultureInfo.InvariantCulture, ToStringText, GetType().Name, EventType );
        }
    }
}
