/*
 * Immutable pair of a grid line's screen position and the scale division it belongs to, both set
 * in the constructor and read through getters.
 */
namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Summary description for GridDrawingInfo
	/// </summary>
	internal class GridDrawingInfo
	{
		private double gridScreenValue;
		private ScaleElement.DivisionBase division;

		public GridDrawingInfo(double gridScreenValue, ScaleElement.DivisionBase division)
		{
			this.gridScreenValue = gridScreenValue;
			this.division = division;
		}

		public double GridScreenValue
		{
			get{ return gridScreenValue; }
		}

		public ScaleElement.DivisionBase Division
		{
			get{ return division; }
		}

	}
}
