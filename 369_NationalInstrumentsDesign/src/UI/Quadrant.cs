namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// A quarter of the complex plane around the origin, counted counterclockwise from the positive real axis;
	/// the annotation collection editor places new annotations in the largest one that the axes show.
	/// </summary>
	internal enum Quadrant
	{
		First,
		SecondCounterClockwise,
		Third,
		FourthCounterClockwise
	}
}
