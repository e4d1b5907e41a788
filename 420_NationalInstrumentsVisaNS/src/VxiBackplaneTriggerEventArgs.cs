using System;
using NationalInstruments.VisaNS.Internal;
using System.Security;
using System.Security.Permissions;
using System.Globalization;
namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// Represents the event data that is passed to an event handler when using 
    /// a VxiBackplaneSession to create trigger events.
    /// </summary>
    [Serializable()]
    public class VxiBackplaneTriggerEventArgs : VxiBackplaneEventArgs
    {
		/// <summary>
		/// The base output comes first, so this yields text like "VxiBackplaneTriggerEventArgs:
		/// EventType=..., TriggerLine=...".
		/// </summary>
		private static readonly string ToStringText = "{0}, TriggerLine={1}";

		//==========================================================================================
		// Constructors

		internal VxiBackplaneTriggerEventArgs(VisaHandle eventHandle, bool closeEventContext)
			: base(eventHandle, NationalInstruments.VisaNS.Internal.EventType.Trigger, closeEventContext)
		{
		}

		//==========================================================================================
		// Properties

		/// <summary>
		/// Gets the trigger line that received the trigger.
		/// </summary>
		public TriggerLine TriggerLine
		{
			// Makes the base TriggerLine value public on this type without changing it.
			get { return base.TriggerLine; }
		}
		public override string ToString()
		{
			// The enum's ToString() is called without a culture; the result is the enum member
			// name.
			return string.Format(CultureInfo.InvariantCulture, ToStringText, base.ToString(), this.TriggerLine.ToString());
		}
	}
}
