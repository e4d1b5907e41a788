using System;
using NationalInstruments.VisaNS.Internal;
using System.Security;
using System.Security.Permissions;
using System.Globalization;
namespace NationalInstruments.VisaNS
{
	//==========================================================================================
	// UsbRawInterruptEventArgs class

    /// <summary>
    /// Represents the USB interrupt information that is passed to an event 
    /// handler when using a <see cref="UsbRawSession"/> to create interrupt events.
    /// </summary>
    [Serializable()]
    public class UsbRawInterruptEventArgs : UsbRawEventArgs
    {	
		/// <summary>
		/// Gets the data read from the USB interrupt.
		/// </summary>
		public byte[] DataBuffer
		{
			// Returns the byte array the base class exposes, not a copy made here, so changes a
			// handler makes may be seen by other handlers sharing it.
			get { return UsbDataBuffer; }
		}
		/// <summary>
		/// Gets status information reported for this operation.
		/// </summary>
		public VisaStatusCode Status
		{
			// Hides the base Status member so it is public on this type; the value comes straight
			// from the base class.
			get { return base.Status; }
		}
		/// <summary>
		/// Gets the length in bytes of the content in the buffer.
		/// </summary>
		public short InterruptSize
		{
			get { return UsbInterruptSize; }
		}
		
		/// <summary>
		/// The base ToString output is placed first, so the result reads like
		/// "UsbRawInterruptEventArgs: EventType=..., InterruptSize=12".
		/// </summary>
		private static readonly string ToStringText = "{0}, InterruptSize={1}";

		//==========================================================================================
		// Constructors

		internal UsbRawInterruptEventArgs(VisaHandle eventHandle, bool closeEventContext)
			: base(eventHandle, NationalInstruments.VisaNS.Internal.EventType.UsbInterrupt, closeEventContext)
		{
		}

		public override string ToString()
		{
			// The size is formatted with invariant culture before it is inserted, so digits and
			// signs do not vary with locale.
			return string.Format(CultureInfo.InvariantCulture, ToStringText, base.ToString(), InterruptSize.ToString(CultureInfo.InvariantCulture));
		}
	}
}
