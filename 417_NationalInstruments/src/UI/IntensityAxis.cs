namespace NationalInstruments.UI
{
	/// <summary>
	/// The base of the axes of a intensity graph (written new: declared nowhere in the tree; the plot, cursor and annotation
	/// elements read the label format of its major divisions).
	/// </summary>
	public abstract class IntensityAxis : Axis
	{
	}
}
