using System;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Specifies what directions are to be considered (expressed as bit flags).
	/// </summary>
	[Flags]
	public enum SearchDirections
	{
		/// <summary>No directions.</summary>
		None = 0x0000,
		/// <summary>The forward direction (such as toward larger values).</summary>
		Forward = 0x0001,
		/// <summary>The reverse direction (such as toward smaller values).</summary>
		Reverse = 0x0002,
		/// <summary>The forward and reverse directions.</summary>
		ForwardAndReverse = Forward | Reverse,
	}
}
