using System;
using NationalInstruments.VisaNS.Internal;
using System.Security;
using System.Security.Permissions;
using System.Globalization;
namespace NationalInstruments.VisaNS
{
	//==========================================================================================
	// UsbSessionEventArgs class

    /// <summary>
    /// Represents the USB event information that is passed to an event 
    /// handler when using a <see cref="UsbSession"/> to create session events.
    /// </summary>
    [Serializable()]
    public class UsbSessionEventArgs : VisaEventArgs
    {
		/// <summary>
		/// GetType().Name is used, so a subclass's output begins with the subclass name even though
		/// the format is defined here.
		/// </summary>
		private static readonly string ToStringText = "{0}: EventType={1}";
		//==========================================================================================
		// Constructors

		internal UsbSessionEventArgs(VisaHandle eventHandle, NationalInstruments.VisaNS.Internal.EventType eventType, bool closeEventContext)
			: base(eventHandle, eventType, closeEventContext)
		{
		}

		//==========================================================================================
		// Properties

		/// <summary>
		/// Gets the event type.
		/// </summary>
		public UsbSessionEventType EventType
		{
			// The cast assumes the value the base returns belongs to UsbSessionEventType, the enum
			// type it is given.
			get { return (UsbSessionEventType)GetEventType(typeof(UsbSessionEventType)); }
		}

		public override string ToString()
		{
			// Invariant culture keeps this text stable for logs and comparisons across locales.
			return string.Format(CultureInfo.InvariantCulture, ToStringText, this.GetType().Name, EventType);
		}
	}
}
