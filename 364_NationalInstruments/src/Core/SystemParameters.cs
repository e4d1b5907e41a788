namespace NationalInstruments.Core
{
	/// <summary>
	/// Partial, sparsely populated replica of System.Windows.SystemParameters, to create one standard location
	/// for Standalone and Silverlight applications to find the information.
	/// </summary>
	public static class SystemParameters
	{
		/// <summary>
		/// Gets the minimum horizontal drag distance.
		/// </summary>
		public static double MinimumHorizontalDragDistance
		{
			// A drag starts only after the pointer moves 4 units away from the press point along
			// this axis.
			get { return 4; }
		}

		/// <summary>
		/// Gets the minimum vertical drag distance.
		/// </summary>
		public static double MinimumVerticalDragDistance
		{
			get { return 4; }
		}
	}
}
