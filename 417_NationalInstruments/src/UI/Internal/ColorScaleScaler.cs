#region Using Directives

using System;
using NationalInstruments.Restricted;

#endregion

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents the base implementation for scaling range with respect to
	/// a collection of two-dimensional data arrays.
	/// </summary>
	internal abstract class ColorScaleScaler
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the ColorScaleScaler class.
		/// </summary>
		protected ColorScaleScaler()
		{
		}

		#endregion Constructors

		#region Public Properties and Methods

		/// <summary>
		/// When overridden, gets a scale range adjusted for the specified data arrays.
		/// </summary>
		/// <param name="data">The two-dimensional collection of single-dimension data arrays.</param>
		/// <param name="dataLength">The indexed collection of Length values for the individual single-dimension
		/// data arrays in <paramref name="data"/>.</param>
		/// <param name="dataMinimum">The indexed collection of minimum range value for the individual single-dimension
		/// data arrays in <paramref name="data"/>.</param>
		/// <param name="dataMaximum">The indexed collection of maximum range value for the individual single-dimension
		/// data arrays in <paramref name="data"/>.</param>
		/// <param name="colorMap">The color map</param>
		/// <param name="existingRange">The current scale Range Value.</param>
		/// <returns>Returns the adjusted range to use.</returns>
		public virtual Range GetRange(double[][,] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, IntensityColorMap colorMap, Range existingRange)
		{
			// The base scaler returns Range.Empty. The singletons below supply the actual
			// behaviours.
			return Range.Empty;
		}
		
		/// <summary>
		/// Gets a singleton scaler that makes no adjustments.
		/// </summary>
		public static ColorScaleScaler Fixed
		{
			get
			{
				return fixedImpl;
			}
		}

		/// <summary>
		/// Gets a singleton scaler that scales exactly to the data.
		/// </summary>
		public static ColorScaleScaler AutoScaleExact
		{
			get
			{
				return autoScaleExactImpl;
			}
		}

		/// <summary>
		/// Gets a singleton scaler that scales loosely to the data.
		/// </summary>
		public static ColorScaleScaler AutoScaleLoose
		{
			get
			{
				return autoScaleLooseImpl;
			}
		}

		#endregion
		#region Private Fixed Scaler Implementation

		/// <summary>
		/// Keeps whatever range is already set, regardless of the data.
		/// </summary>
		private class FixedImpl : ColorScaleScaler
		{
			public override Range GetRange(double[][,] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, IntensityColorMap colorMap, Range existingRange)
			{
				// The data arguments are ignored.
				return existingRange;
			}
		}

		#endregion

		#region Private Auto-scale Exact Implementation

		/// <summary>
		/// Scales to the smallest and largest values across all non-empty arrays. The precomputed
		/// per-array minimum and maximum are used, not the raw data.
		/// </summary>
		private class AutoScaleExactImpl : ColorScaleScaler
		{
			public override Range GetRange(double[][,] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, IntensityColorMap colorMap, Range existingRange)
			{
				// Both are NaN when every array is empty. The existing range is then kept.
				double minimum = GetMinimum(dataMinimum, dataLength);
				double maximum = GetMaximum(dataMaximum, dataLength);

				if (!(Double.IsNaN(minimum)  || Double.IsNaN(maximum) ))
				{
					// Infinities are clamped to finite bounds. If every value is negative
					// infinity, the range becomes Double.MinValue to 0.
					if (Double.IsNegativeInfinity(minimum) || Double.IsNegativeInfinity(maximum))
					{
						minimum = Double.MinValue;
						if (Double.IsNegativeInfinity(maximum))
						{
							maximum = 0;
						}
					}
					// In the same way, if every value is positive infinity, the range becomes 0 to
					// Double.MaxValue.
					if (Double.IsPositiveInfinity(maximum) || Double.IsPositiveInfinity(minimum))
					{
						maximum = Double.MaxValue;
						if (Double.IsPositiveInfinity(minimum))
						{
							minimum = 0;
						}
					}
					// Equal ends cannot form a range on their own, so the single value is joined
					// to the nearer end of the existing range. With an existing range of 0 to 10,
					// data that is all 15 gives 10 to 15, all -3 gives -3 to 0, and all 5 keeps 0
					// to 10.
					if (minimum < maximum)
					{
						return new Range(minimum,maximum);
					}
					else if (minimum == maximum)
					{
						if (minimum < existingRange.Minimum)
						{
							return new Range(minimum,existingRange.Minimum);
						}
						else if (maximum > existingRange.Maximum)
						{
							return new Range(existingRange.Maximum,maximum);
						}
						else
						{
							return existingRange;
						}
					}
					else
					{
						// Swaps the ends so the returned range is ascending.
						return new Range(maximum,minimum);
					}
				}
				else
				{
					return existingRange;
				}
			}

			/// <summary>
			/// dataLength and data are indexed in parallel. data needs at least as many entries as
			/// dataLength. Entries for empty arrays are never read.
			/// </summary>
			protected static double GetMinimum(double[] data, int[] dataLength)
			{
				double minValue = Double.NaN;

				if (dataLength.Length != 0)
				{
					int i = 0;

					// find first non-empty dataLength
					for (; i < dataLength.Length && dataLength[i] == 0 ; i++);

					if (i < dataLength.Length)
					{
						minValue = data[i];
						for (i++; i < dataLength.Length; i++)
						{
							if (dataLength[i] > 0)
							{
								double newMinMax = data[i];
								minValue = MathInternal.Min(minValue, newMinMax);							
							}
						}
						// Clamped so the minimum is finite. GetRange still detects data that is
						// all negative infinity through the maximum.
						if (Double.IsNegativeInfinity(minValue))
						{
							minValue = Double.MinValue;
						}
					}
				}
				
				return minValue;
			}
			
			protected static double GetMaximum(double[] data, int[] dataLength)
			{
				double maxValue = Double.NaN;
				
				if (dataLength.Length != 0)
				{
					int i = 0;

					// find first non-empty dataLength
					for (; i < dataLength.Length && dataLength[i] == 0 ; i++);

					if (i < dataLength.Length)
					{
						maxValue = data[i];
						for (i++; i < dataLength.Length; i++)
						{
							if (dataLength[i] > 0)
							{								
								double newMinMax = data[i];
								maxValue = MathInternal.Max(maxValue, newMinMax);							
							}
						}
						// Clamped so the maximum is finite.
						if (Double.IsPositiveInfinity(maxValue))
						{
							maxValue = Double.MaxValue;
						}
					}
				}
				
				return maxValue;
			}
		}
		#endregion

		#region private Auto-scale Loose Implementation

		/// <summary>
		/// Widens the exact range outward to the nearest color map values. Map values must be in
		/// ascending order, because each scan stops at the first value that fails the test. With
		/// values 0, 25, 50, 75, 100 and data from 30 to 60, the result is 25 to 75.
		/// </summary>
		private class AutoScaleLooseImpl : AutoScaleExactImpl
		{
			public override Range GetRange(double[][,] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, IntensityColorMap colorMap, Range existingRange)
			{
				// The base result may be the existing range, unchanged, when there was no usable
				// data. That range is then widened in the same way.
				Range range = base.GetRange(data,dataLength,dataMinimum,dataMaximum,colorMap,existingRange);
 
				double minimum = range.Minimum;
				double maximum = range.Maximum;
				
				if (colorMap.Count > 0)
				{
					int lowIndex = -1;
					// Finds the last map value at or below the minimum. If the first map value is
					// already above the minimum, the minimum stays as it is.
					for (int index=0; index<colorMap.Count; index++)
					{
						if (colorMap[index].Value <= minimum)
						{
							lowIndex = index;
						}
						else
						{
							break;
						}
					}
					if (lowIndex >= 0)
					{
						minimum = colorMap[lowIndex].Value;
					}
					
					lowIndex = -1;
					// Scans from the top for the last map value at or above the maximum, i.e. the
					// smallest one not below it. If none qualifies, the maximum stays as it is.
					for (int index=colorMap.Count-1; index>=0; index--)
					{
						if (colorMap[index].Value >= maximum)
						{
							lowIndex = index;
						}
						else
						{
							break;
						}
					}
					if (lowIndex >= 0)
					{
						maximum = colorMap[lowIndex].Value;
					}
				}

				// With an empty color map, this is the exact range.
				return new Range(minimum,maximum);
			}
		}
		#endregion

		#region Singleton Instantiations

		/// <summary>
		/// The scalers keep no state, so one shared instance of each serves all callers.
		/// </summary>
		private static readonly ColorScaleScaler fixedImpl = new FixedImpl();
		private static readonly ColorScaleScaler autoScaleExactImpl = new AutoScaleExactImpl();
		private static readonly ColorScaleScaler autoScaleLooseImpl = new AutoScaleLooseImpl();

		#endregion
	}
}
