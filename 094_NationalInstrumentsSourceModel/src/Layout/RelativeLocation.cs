using System;

namespace NationalInstruments.Layout
{
	/// <summary>
	/// Sides of an element, combined as flags: where IViewDiagramHelpers.FindOpenSpace looks for room.
	/// Written new: declared in no part; 094's files import its namespace for it.
	/// </summary>
	[Flags]
	public enum RelativeLocation
	{
		/// <summary>No side.</summary>
		None = 0,
		/// <summary>To the left.</summary>
		Left = 1,
		/// <summary>To the right.</summary>
		Right = 2,
		/// <summary>Above.</summary>
		Above = 4,
		/// <summary>Below.</summary>
		Below = 8
	}
}
