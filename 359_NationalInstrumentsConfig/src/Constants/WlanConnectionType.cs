using System;

namespace NationalInstruments.Config.Constants
{
	/// <summary>
	/// The types of connections appropriate for a wireless network.
	/// </summary>
	[Flags]
	public enum WlanConnectionType : uint
	{
		/// <summary>
		/// Both bits together, value 3, allows infrastructure and ad hoc at once.
		/// </summary>
		None = 0,
		Infrastructure = 1,
		AdHoc = 2,
	}
}
