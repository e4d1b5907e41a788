using System;
using NationalInstruments.VisaNS.Internal;
using System.Security;
using System.Security.Permissions;
using System.Globalization;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Represents additional information about the event that is passed to an event handler when  
    /// using a VxiBackplaneSession to create session events.
    /// </summary>
    [Serializable()]
    public class VxiBackplaneEventArgs : VisaEventArgs
    {
		/// <summary>
		/// Shared format for backplane events; subclasses add their own fields after this text.
		/// </summary>
		private static readonly string ToStringText = "{0}: EventType={1}";
		//==========================================================================================
		// Constructors

		internal VxiBackplaneEventArgs(VisaHandle eventHandle, NationalInstruments.VisaNS.Internal.EventType eventType, bool closeEventContext)
			: base(eventHandle, eventType, closeEventContext)
		{
		}

		//==========================================================================================
		// Properties

		/// <summary>
		/// Gets the event type.
		/// </summary>
		public VxiBackplaneEventType EventType
		{
			// The event type is read through the base class and cast to VxiBackplaneEventType,
			// which must be the enum passed in.
			get { return (VxiBackplaneEventType)GetEventType(typeof(VxiBackplaneEventType)); }
		}

		public override string ToString()
		{
			// The runtime type name is used, so trigger events report their own class name.
			return string.Format(CultureInfo.InvariantCulture, ToStringText, GetType().Name, EventType);
		}
	}
}
