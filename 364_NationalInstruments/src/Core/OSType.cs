using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Represents the OS type being used.
	/// </summary>	
	public enum OSType
	{
		/// <summary>
		/// An operating system from the Microsoft Windows family.
		/// </summary>
		Windows = 0,

		/// <summary>
		/// An operating system that is neither Windows or Mac.
		/// </summary>
		Linux = 1,
	}
}
