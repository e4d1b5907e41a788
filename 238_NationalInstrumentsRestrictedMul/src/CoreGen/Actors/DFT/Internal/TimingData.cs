/*
 * Pairs each supported DFT transform length with an execution time from two parallel arrays,
 * joined once by the static constructor into a lookup map. Lengths are kept in ascending order,
 * which DftTransformLengthProperty relies on when snapping values.
 */
using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.CoreGen.Actors.DFT.Internal
{
	/// <summary>
	/// Provides static timing data for the DFT node.
	/// 
	/// </summary>
    internal static class TimingData
    {
		private static readonly List<int> _transformLengths;
		private static readonly Dictionary<int, int> _executionTimeMap;

		/// <summary>
		/// Must equal the length of both arrays; the loop indexes both by position, so a shorter
		/// array throws and a longer one is partly ignored.
		/// </summary>
		private const int ValueCount = 36;

	    private static readonly int[] _transformLengthArray = new[] { 12, 24, 36, 48, 60, 72, 96, 108, 120, 144, 180, 192, 216, 240, 288, 300, 324, 360, 384, 432, 480, 540, 576, 600, 648, 720, 768, 864, 900, 960, 972, 1080, 1152, 1200, 1296, 1536 };
		private static readonly int[] _executionTimeArray = new[] {      75,  122,  152,  176,  227,  271,  325,  373,  418,  457,  592,  565,  732,  736,  918,  955, 1074, 1191, 1158, 1362, 1509, 1773, 1734, 1962, 2225, 2265, 2214, 2855, 2952, 2901, 3359, 3716, 3671, 3792, 4331, 4727 };

		static TimingData()
		{
			_transformLengths = new List<int>(_transformLengthArray);
			_executionTimeMap = new Dictionary<int, int>(ValueCount);

			for (int currentIndex = 0; currentIndex < ValueCount; currentIndex++)
			{
				// Add throws on a duplicate length, so each length must appear once.
				_executionTimeMap.Add(_transformLengthArray[currentIndex], _executionTimeArray[currentIndex]);
			}		
		}

        public static IEnumerable<int> TransformLengths
		{
			get { return _transformLengths; }
		}


		public static int GetExecutionTime(int transformLength)
		{
			// For example, 12 returns 75. Any length not in the table throws KeyNotFoundException.
			return _executionTimeMap[transformLength];
		}	
    }
}
