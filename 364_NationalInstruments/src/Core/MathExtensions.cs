/*
 * Static helpers clamp a value into a range and compare doubles with a tolerance.
 */
using System;
using NationalInstruments.Core.Resources;
namespace NationalInstruments.Core
{
	public abstract class MathExtensions
	{
		/// <summary>
		/// The bounds may come in either order. CoerceToRange(-1, 10, 0) gives 0, and
		/// CoerceToRange(5, 10, 0) gives 5.
		/// </summary>
		public static double CoerceToRange(double proposed, double bound1, double bound2)
		{
			double lower = Math.Min(bound1, bound2);
			double upper = Math.Max(bound1, bound2);
			if (proposed < lower)
			{
				return lower;
			}
			if (proposed > upper)
			{
				return upper;
			}
			return proposed;
		}
		public static float CoerceToRange(float proposed, float bound1, float bound2)
		{
			float lower = Math.Min(bound1, bound2);
			float upper = Math.Max(bound1, bound2);
			if (proposed < lower)
			{
				return lower;
			}
			if (proposed > upper)
			{
				return upper;
			}
			return proposed;
		}
		/// <summary>
		/// Strict test against value2 plus tolerance: IsGreater(1.05, 1.0, 0.1) is false.
		/// </summary>
		public static bool IsGreater(double value1, double value2, double tolerance)
		{
			return value1 > value2 + tolerance;
		}
	}
}
