using System;

namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Specifies how to take dimensions into account for a search (expressed as bit flags).
	/// </summary>
	[Flags]
	public enum SearchDimensions
	{
		/// <summary>No dimensions.</summary>
		None = 0,

		/// <summary>The horizontal dimension.</summary>
		Horizontal = 1,

		/// <summary>The vertical dimension.</summary>
		Vertical = 2,

		/// <summary>The horizontal and vertical dimensions.</summary>
		HorizontalAndVertical = Horizontal | Vertical,
	}
}
