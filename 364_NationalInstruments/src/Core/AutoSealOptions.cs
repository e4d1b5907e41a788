using System;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Specifies how to automatically seal an application.
	/// </summary>
	[Flags]
	public enum AutoSealOptions
	{
		/// <summary>
		/// Do not auto-seal.
		/// </summary>
		None = 0,

		/// <summary>
		/// Auto-seal on the first host to service read request.
		/// </summary>
		SealOnFirstRead = 1,

		/// <summary>
		/// Auto-seal on the first host to service write request.
		/// </summary>
		SealOnFirstWrite = 2,
	}
}
