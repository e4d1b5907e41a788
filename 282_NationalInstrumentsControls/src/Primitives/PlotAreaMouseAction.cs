namespace NationalInstruments.Controls.Primitives
{
	/// <summary>
	/// Specifies what actions to treat in particular as mouse events in the plot area.
	/// </summary>
	public enum PlotAreaMouseAction
	{
		/// <summary>None are specified as an action.</summary>
		None,
		/// <summary>Indicates the mouse click action.</summary>
		Click,
		/// <summary>Indicates the mouse move action.</summary>
		Move,
	};
}
