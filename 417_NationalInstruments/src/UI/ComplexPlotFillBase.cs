namespace NationalInstruments.UI
{
	/// <summary>
	/// Specifies what a complex plot fills to (written new: declared nowhere in the tree; the fill base editor of 125 names
	/// it): its base plot, or the base value on the X or the Y axis.
	/// </summary>
	public enum ComplexPlotFillBase
	{
		Plot,
		XValue,
		YValue
	}
}
