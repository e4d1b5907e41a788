namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>Describes a position to which a table can be scrolled.</summary>
	public enum ScrollDirection
	{
		/// <summary>Scroll to the top.</summary>
		Up,

		/// <summary>Scroll to the bottom.</summary>
		Down,
	}
}
