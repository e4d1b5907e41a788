using System;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// The Extensible Authentication Protocol type to use for a wireless network.
	/// </summary>
	[Flags]
	public enum WlanEapType : uint
	{
		None	= 0x00,
		EapTls	= 0x01,
		EapTtls	= 0x02,
		EapFast	= 0x04,
		Leap	= 0x08,
		Peap	= 0x10,
		/// <summary>
		/// All is 0x1f, the OR of the five type bits, so a new type must also be added here.
		/// </summary>
		All		= 0x1f,
	}
}
