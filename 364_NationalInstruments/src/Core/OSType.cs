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

		/// <summary>
		/// The real-time Linux of a target (number not in the tree: the next free value).
		/// </summary>
		LinuxRealTime = 2,
	}
}
