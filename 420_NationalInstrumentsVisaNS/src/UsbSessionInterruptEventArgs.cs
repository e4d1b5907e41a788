using System;
using NationalInstruments.VisaNS.Internal;
using System.Security;
using System.Security.Permissions;
using System.Globalization;
namespace NationalInstruments.VisaNS
{
	//==========================================================================================
	// UsbSessionInterruptEventArgs class

    /// <summary>
    /// Represents the USB interrupt information that is passed to an event 
    /// handler when using a <see cref="UsbSession"/> to create interrupt events.
    /// </summary>
    [Serializable()]
    public class UsbSessionInterruptEventArgs : UsbSessionEventArgs
    {
		/// <summary>
		/// Appends to the base text, for example "UsbSessionInterruptEventArgs: EventType=...,
		/// InterruptSize=8".
		/// </summary>
		private static readonly string ToStringText = "{0}, InterruptSize={1}";

		/// <summary>
		/// Gets the data read from the USB interrupt.
		/// </summary>
		public byte[] DataBuffer
		{
			// Passes on the base class's buffer reference directly; no copy is made in this
			// getter.
			get { return UsbDataBuffer; }
		}
		/// <summary>
		/// Gets the status code of the operation that occurred.
		/// </summary>
		public VisaStatusCode Status
		{
			// Re-exposes the base status on this type with the same value and no translation.
			get { return base.Status; }
		}
		/// <summary>
		/// Gets the length in bytes of the content in the buffer.
		/// </summary>
		public short InterruptSize
		{
			get { return UsbInterruptSize; }
		}
		//==========================================================================================
		// Constructors

		internal UsbSessionInterruptEventArgs(VisaHandle eventHandle, bool closeEventContext)
			: base(eventHandle, NationalInstruments.VisaNS.Internal.EventType.UsbInterrupt, closeEventContext)
		{
		}

		public override string ToString()
		{
			// InterruptSize is a short, so the reported length can be at most 32767 bytes.
			return string.Format(CultureInfo.InvariantCulture, ToStringText, base.ToString(), InterruptSize.ToString(CultureInfo.InvariantCulture));
		}
	}
}
