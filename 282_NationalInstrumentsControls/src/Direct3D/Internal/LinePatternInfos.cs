using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Direct3D.Internal
{
	internal sealed class LinePatternInfos
	{
		/// <summary>Struct used to cache dashed lines.</summary>
		public struct Value
		{
			/// <summary>The line pattern, which consists of an integer array with pattern value -1 (on) or 0 (off)
			/// in 1/64 increments.</summary>
			public int[] LinePattern { get; }

			/// <summary>Total length of the dash pattern.</summary>
			public double PixelLength { get; }

			public Value(int[] linePattern, double pixelLength)
			{
				LinePattern = linePattern;
				PixelLength = pixelLength;
			}

			/// <summary>Returns detail about this infos with the length of the pattern.</summary>      
			public override string ToString()
			{
				return PixelLength.IsExactly(0) && LinePattern.Length == 0 ? "Solid" : $"Dashed (PixelLength={PixelLength})";
			}

			public static readonly Value Empty = new Value(Default<int>.EmptyArray, 0);
		}

		/// <summary>Gets the pattern info for the dash array, creating and caching it if needed.</summary>		
		public Value Get(DoubleCollection dashArray)
		{
			var dashArrayString = dashArray.ToString(CultureInfo.InvariantCulture);
			if (!_infos.TryGetValue(dashArrayString, out var result))
			{
				result = GetLinePattern(dashArray);
				_infos.Add(dashArrayString, result);
			}
			return result;
		}

		/// <summary>Clears this Dictionary if it is too large.</summary>
		public void ClearIfTooLarge()
		{
			// The set of possible dash arrays is unbounded, so the cache is capped.
			if (_infos.Count > 10000)
				_infos.Clear();
		}

		/// <summary>Gets all the information about a dash array.</summary>
		private static Value GetLinePattern(DoubleCollection dashArray)
		{
			var dashes = dashArray.ToList();
			// A line pattern string with an odd length is a special case documented in "Line Pattern" at
			// https://msdn.microsoft.com/en-us/library/aa970072.
			if (MathUtility.IsOdd(dashes.Count))
			{
				dashes.AddRange(dashes);
			}

			// Actual line pattern, line pattern is always exactly 64.
			var linePattern = new int[64];
			double totalDash = 0;
			foreach (var dash in dashes)
			{
				totalDash += dash;
			}
			double dashDelta = linePattern.Length / totalDash;
			int indexDash = 0;
			int mask = -1;
			for (int i = 0; i < dashes.Count; ++i)
			{
				int nextDashDelta = (int)(dashes[i] * dashDelta + 0.5);
				int mustEnd = System.Math.Min(indexDash + nextDashDelta, linePattern.Length);
				for (int j = indexDash; j < mustEnd; ++j)
				{
					linePattern[j] = mask;
				}
				indexDash = mustEnd;
				mask = ~mask;
			}
			return new Value(linePattern, totalDash);
		}

		private readonly Dictionary<string, Value> _infos = new Dictionary<string, Value>();
	}
}
