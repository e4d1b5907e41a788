namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>
	/// Enumerates the choices of which predefined colors to select to match the theme color.
	/// </summary>
	/// <remarks>
	/// In addition to these enumerations, if certain disabled states overlaid on top of
	/// selected cells have their own colors, those colors are used.
	/// For example, in the RangeEditor, the Start and End cells have a custom disable color as part of the Axis
	/// range editor control, so that color is used if applicable.
	/// </remarks>
	public enum SelectionBackgroundColorMode
	{
		/// <summary>
		/// Picks a lighter background depending on AccentInteractiveColorLight.
		/// The border of the selection is also picked according to AccentInteractiveColorDark.
		/// </summary>
		Light,
		/// <summary>
		/// Picks a darker background depending on AccentInteractiveColorDark.
		/// The border of the selection is also picked according to AccentInteractiveColorMid.
		/// </summary>
		Dark
	}
}
