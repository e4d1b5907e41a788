using System;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// The authentication and encryption security types supported by a wireless adapter.
	/// </summary>
	[Flags]
	public enum WlanSecurityType : uint
	{
		None = 0,
		/// <summary>
		/// NotSupported is left out of All, so All is 126 and excludes that bit.
		/// </summary>
		NotSupported = 1,
		Open = 2,
		Wep = 4,
		WpaPsk = 8,
		WpaEap = 16,
		Wpa2Psk = 32,
		Wpa2Eap = 64,
		All = Open | Wep | WpaPsk | WpaEap | Wpa2Psk | Wpa2Eap,
	}
}
