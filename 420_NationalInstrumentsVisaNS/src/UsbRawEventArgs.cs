using System;
using NationalInstruments.VisaNS.Internal;
using System.Security;
using System.Security.Permissions;
using System.Globalization;
namespace NationalInstruments.VisaNS
{
	//==========================================================================================
	// UsbRawEventArgs class

    /// <summary>
    /// Represents the USB raw event information that is passed to an event 
    /// handler when using a <see cref="UsbRawSession"/> to create session events.
    /// </summary>
    [Serializable()]
    public class UsbRawEventArgs : VisaEventArgs
    {
		/// <summary>
		/// The format uses the runtime type name, so a derived class such as the interrupt event
		/// args reports its own name here rather than this class's.
		/// </summary>
		private static readonly string ToStringText = "{0}: EventType={1}";
		//==========================================================================================
		// Constructors

		internal UsbRawEventArgs(VisaHandle eventHandle, NationalInstruments.VisaNS.Internal.EventType eventType, bool closeEventContext)
			: base(eventHandle, eventType, closeEventContext)
		{
		}

		//==========================================================================================
		// Properties

		/// <summary>
		/// Gets the event type.
		/// </summary>
		public UsbRawEventType EventType
		{
			// The base class reads the raw event type and maps it onto the enum passed in; this
			// cast holds only if that enum is the one supplied.
			get { return (UsbRawEventType)GetEventType(typeof(UsbRawEventType)); }
		}

		public override string ToString()
		{
			// Invariant culture keeps the text the same on every machine, regardless of the
			// thread's regional settings.
			return string.Format(CultureInfo.InvariantCulture, ToStringText, GetType().Name, EventType);
		}
	}
}
