namespace NationalInstruments.UI
{
	/// <summary>
	/// Specifies how an intensity axis sets its range (written new: declared nowhere in the tree; the intensity designers
	/// of 125 name it). <see cref="EvenlySpacedDivisions"/>, the axes' default, scales loosely to the data, so the range
	/// ends on evenly spaced major divisions.
	/// </summary>
	public enum IntensityAxisMode
	{
		Fixed,
		AutoScaleExact,
		EvenlySpacedDivisions
	}
}
