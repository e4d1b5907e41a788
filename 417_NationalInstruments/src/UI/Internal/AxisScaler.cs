/*
 * Chooses the value range an axis should show from plot data and the axis's current range.
 * AxisScaler is an abstract strategy, and each of its seven private subclasses exists as one
 * shared instance reached through a static property. A caller picks one and calls GetRange with
 * per-plot arrays, per-plot point counts, per-plot minimums and maximums, the existing range and
 * the scale type. The fixed, exact and loose strategies work from the per-plot extremes. The strip
 * and scope strategies read only each plot's last point and move a window of the existing width.
 */
using System;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
	internal abstract class AxisScaler
	{
		/// <summary>
		/// One instance per strategy, created with the type; none of the strategies has fields, so
		/// every caller can share the same instance.
		/// </summary>
		private static readonly AxisScaler FixedImplInstance = new FixedImpl();
		private static readonly AxisScaler AutoScaleExactImplInstance = new AutoScaleExactImpl();
		private static readonly AxisScaler AutoScaleLooseImplInstance = new AutoScaleLooseImpl();
		private static readonly AxisScaler AutoScaleVisibleExactImplInstance = new AutoScaleVisibleExactImpl();
		private static readonly AxisScaler AutoScaleVisibleLooseImplInstance = new AutoScaleVisibleLooseImpl();
		private static readonly AxisScaler StripChartImplInstance = new StripChartImpl();
		private static readonly AxisScaler ScopeChartImplInstance = new ScopeChartImpl();

		#region FixedImpl --> No Autoscaling, Using Current Axis Range
		private class FixedImpl : AxisScaler
		{
			/// <summary>
			/// Ignores the data and keeps whatever range the axis already has.
			/// </summary>
			public override Range GetRange(double[][] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, Range existingRange, ScaleType scaleType)
			{
				return existingRange;
			}
		}
		#endregion

		#region AutoScaleExactImpl --> Exact Autoscaling
		private class AutoScaleExactImpl : AxisScaler
		{
			/// <summary>
			/// Fits the range exactly to the smallest per-plot minimum and the largest per-plot
			/// maximum among plots that have points; if either result is NaN, for example when no
			/// plot has points, the existing range is kept.
			/// </summary>
			public override Range GetRange(double[][] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, Range existingRange, ScaleType scaleType)
			{
				double min = GetMinimum(dataMinimum, dataLength);
				double max = GetMaximum(dataMaximum, dataLength);
				if (!double.IsNaN(min) && !double.IsNaN(max))
				{
					// Infinite ends are clamped to the finite double limits, and if both ends are
					// the same infinity the other end becomes 0; for example, both +infinity give
					// [0, MaxValue].
					if (double.IsNegativeInfinity(min))
					{
						min = double.MinValue;
						if (double.IsNegativeInfinity(max))
						{
							max = 0.0;
						}
					}
					if (double.IsPositiveInfinity(max))
					{
						max = double.MaxValue;
						if (double.IsPositiveInfinity(min))
						{
							min = 0.0;
						}
					}
					// Only an increasing range is used as is; equal or reversed ends are handled below.
					if (min < max)
					{
						return new Range(min, max);
					}
					else if (min == max)
					{
						// All values are the same, so extend the existing range up to the value
						// instead of creating an empty range.
						if (min < existingRange.Minimum)
						{
							// A single repeated value stretches the existing range out to it:
							// existing [0, 10] with every value -5 gives [-5, 0], every value 15
							// gives [10, 15], and every value 5 keeps [0, 10].
							return new Range(min, existingRange.Minimum);
						}
						else if (max > existingRange.Maximum)
						{
							return new Range(existingRange.Maximum, max);
						}
						else
						{
							return existingRange;
						}
					}
					else
					{
						// go from infinity to infinity, do whatever weird max-min... the max could be + infinity and the min could be+infinity,
						// or - infinity and min infinity....  so the min is the greater of the two then-- plot that...
						return new Range(max, min);
					}
				}

				// revert to scale factor
				return existingRange;
			}

			#region Helper Methods

			/// <summary>
			/// Returns the smallest entry of data, which holds one value per plot in the same order
			/// as dataLength, or NaN when no plot has points. The first plot with a nonzero count
			/// seeds the result, and later plots count only when their count is positive. Negative
			/// infinity becomes double.MinValue.
			/// </summary>
			protected static double GetMinimum(double[] data, int[] dataLength)
			{
				double min = double.NaN;
				if (dataLength.Length != 0)
				{
					int plotIndex = 0;
					for (; plotIndex < dataLength.Length; plotIndex++)
					{
						if (dataLength[plotIndex] != 0)
						{
							break;
						}
					}
					// plotIndex now indexes found item (or greater than length if not found)
					if (plotIndex < dataLength.Length)
					{
						// This is the first valid value
						min = data[plotIndex];
						plotIndex++;
						for (; plotIndex < dataLength.Length; plotIndex++)
						{
							if (dataLength[plotIndex] > 0)
							{
								double valueToCompare = data[plotIndex];
								min = MathInternal.Min(min, valueToCompare);
							}
						}
						if (double.IsNegativeInfinity(min))
						{
							min = double.MinValue;
						}
					}
				}
				return min;
			}

			/// <summary>
			/// Mirror of GetMinimum: returns the largest per-plot value, or NaN when no plot has
			/// points, with positive infinity turned into double.MaxValue.
			/// </summary>
			protected static double GetMaximum(double[] data, int[] dataLength)
			{
				double max = double.NaN;
				if (dataLength.Length != 0)
				{
					int plotIndex = 0;
					for (; plotIndex < dataLength.Length; plotIndex++)
					{
						if (dataLength[plotIndex] != 0)
						{
							break;
						}
					}
					// plotIndex now indexes found item (or greater than length if not found)
					if (plotIndex < dataLength.Length)
					{
						// This is the first valid value
						max = data[plotIndex];
						plotIndex++;
						for (; plotIndex < dataLength.Length; plotIndex++)
						{
							if (dataLength[plotIndex] > 0)
							{
								double valueToCompare = data[plotIndex];
								max = MathInternal.Max(max, valueToCompare);
							}
						}
						if (double.IsPositiveInfinity(max))
						{
							max = double.MaxValue;
						}
					}
				}
				return max;
			}

			#endregion
		}
		#endregion

		#region AutoScaleLooseImpl --> Exact Autoscaling, with Rounding to 1 sigfig above and below
		private class AutoScaleLooseImpl : AutoScaleExactImpl
		{
			/// <summary>
			/// Takes the exact range and widens it outward to round steps for the scale type, while
			/// scale types other than Linear and Logarithmic keep the exact range. The minimum and
			/// maximum are computed again here only to detect the no-data case, which returns the
			/// existing range.
			/// </summary>
			public override Range GetRange(double[][] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, Range existingRange, ScaleType scaleType)
			{
				Range newRange = base.GetRange(data, dataLength, dataMinimum, dataMaximum, existingRange, scaleType);
				double min = GetMinimum(dataMinimum, dataLength);
				double max = GetMaximum(dataMaximum, dataLength);
				if (!double.IsNaN(min) && !double.IsNaN(max))
				{
					double c = newRange.Minimum;
					double d = newRange.Maximum;
					switch (scaleType)
					{
						case ScaleType.Linear:
							PaddedAutoScaleLinear(newRange, out c, out d);
							break;
						case ScaleType.Logarithmic:
							PaddedAutoScaleLogarithmic(newRange, out c, out d);
							break;
					}
					// A NaN or infinite padded end falls back to the exact end. A zero-width exact
					// range makes the step zero, so the divisions yield NaN and both ends fall
					// back.
					if (double.IsNegativeInfinity(c) || double.IsNaN(c))
					{
						c = newRange.Minimum;
					}
					if (double.IsPositiveInfinity(d) || double.IsNaN(d))
					{
						d = newRange.Maximum;
					}
					return new Range(c, d);
				}

				// revert to scale factor
				return existingRange;
			}

			#region Helper functions

			private static void PaddedAutoScaleLinear(Range newRange, out double paddedMinimum, out double paddedMaximum)
			{
				// The step is a power of ten, one decade below the rounded log10 of the span.
				// Example: [3, 103] has span 100, log10 of 2 and step 10, so the padded range is
				// [0, 110].
				double d = Math.Pow(10.0, MathInternal.Round(Math.Log(newRange.Maximum - newRange.Minimum, 10.0)) - 1.0);
				paddedMinimum = Math.Floor(newRange.Minimum / d) * d;
				paddedMaximum = Math.Ceiling(newRange.Maximum / d) * d;
			}

			private static void PaddedAutoScaleLogarithmic(Range newRange, out double paddedMinimum, out double paddedMaximum)
			{
				// Pads in log10 space with the same step rule and converts back with 10^x. A range
				// with an end at zero or below cannot be logged, so it uses linear padding
				// instead.
				if ((newRange.Minimum > 0.0) && (newRange.Maximum > 0.0))
				{
					double log1 = Math.Log10(newRange.Minimum);
					double log2 = Math.Log10(newRange.Maximum);
					double d = Math.Pow(10.0, MathInternal.Round(Math.Log(log2 - log1, 10.0)) - 1.0);
					paddedMinimum = Math.Pow(10.0, Math.Floor(log1 / d) * d);
					paddedMaximum = Math.Pow(10.0, Math.Ceiling(log2 / d) * d);
				}
				else // one of the values is non positive
				{
					PaddedAutoScaleLinear(newRange, out paddedMinimum, out paddedMaximum);
				}
			}

			#endregion
		}
		#endregion

		#region AutoScaleVisibleExactImpl --> Exact Autoscale with awareness of Visible Data
		private class AutoScaleVisibleExactImpl : AutoScaleExactImpl
		{
			/// <summary>
			/// Same exact calculation as the base; only this flag differs.
			/// </summary>
			public override bool RequiresVisibleData
			{
				get
				{
					return true;
				}
			}
		}
		#endregion

		#region AutoScaleVisibleLooseImpl --> Exact Autoscale with awareness of Visible Data and Padding for Neatness
		private class AutoScaleVisibleLooseImpl : AutoScaleLooseImpl
		{
			/// <summary>
			/// Same loose calculation as the base; only this flag differs.
			/// </summary>
			public override bool RequiresVisibleData
			{
				get
				{
					return true;
				}
			}
		}
		#endregion

		#region StripChartImpl --> Autoscale for StripCharts
		private class StripChartImpl : AxisScaler
		{
			/// <summary>
			/// Keeps the current width and slides the window so that the newest point of every plot
			/// stays in view. Plots that are null or empty contribute NaN. Nothing moves when data
			/// has no plots, when the current width is infinite, or when no plot has a point.
			/// </summary>
			public override Range GetRange(double[][] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, Range existingRange, ScaleType scaleType)
			{
				double currentRange = existingRange.Maximum - existingRange.Minimum;
				if ((data.GetLength(0) > 0) && !double.IsInfinity(currentRange))
				{
					// get the last item from each plot length
					double[] lastVals = new double[data.GetLength(0)];
					bool foundLast = false;
					// GetLowerBound(0) is 0 for a jagged array, and dataLength needs an entry for
					// every plot.
					for (int plotIndex = data.GetLowerBound(0); plotIndex < data.GetLength(0); plotIndex++)
					{
						double[] plotData = data[plotIndex];
						int plotPoints = dataLength[plotIndex];
						if ((plotData != null) && (plotPoints > 0))
						{
							foundLast = true;
							// plotPoints - 1 is the index of the newest point, so the count must
							// not exceed the plot's array length.
							lastVals[plotIndex] = plotData[plotPoints - 1];
						}
						else
						{
							lastVals[plotIndex] = double.NaN;
						}
					}
					if (lastVals != null && foundLast)
					{
						double autoScaleMinimum = existingRange.Minimum;
						double autoScaleMaximum = existingRange.Maximum;
						double minimum = existingRange.Minimum;
						double maximum = existingRange.Maximum;
						// With several plots, the lowest and highest last values form the band to
						// show; a single plot gives a band of width zero.
						if (lastVals.Length > 1)
						{
							GetRange(lastVals, lastVals.Length, out autoScaleMinimum, out autoScaleMaximum);
						}
						else if (lastVals.Length > 0)
						{
							autoScaleMinimum = lastVals[0];
							autoScaleMaximum = lastVals[0];
						}
						if (!double.IsNaN(autoScaleMinimum) && !double.IsNaN(autoScaleMaximum))
						{

							// A band wider than the window, or a value above the top, pins the
							// window's top to the highest value: existing [0, 100] with a last
							// value of 130 gives [30, 130]. Otherwise, a value below the bottom
							// pins the bottom, so -20 gives [-20, 80].
							if ((autoScaleMaximum - autoScaleMinimum > currentRange) || (autoScaleMaximum > existingRange.Maximum))
							{
								minimum = autoScaleMaximum - currentRange;
								maximum = autoScaleMaximum;
								// Equal ends mean the width was zero or too small to survive the
								// subtraction, so the window instead runs from the old maximum to
								// the new value.
								if (minimum == maximum)
								{
									// the range wasn't REALLY increased
									minimum = existingRange.Maximum;
								}
							}
							else if (autoScaleMinimum < existingRange.Minimum)
							{
								minimum = autoScaleMinimum;
								maximum = autoScaleMinimum + currentRange;
								if (minimum == maximum)
								{
									// the range wasn't REALLY increased
									maximum = existingRange.Minimum;
								}
							}
						}

						// Clamping keeps the returned ends finite when a value or the width pushes
						// them past the double range.
						if (double.IsNegativeInfinity(minimum))
						{
							minimum = double.MinValue;
						}
						if (double.IsPositiveInfinity(maximum))
						{
							maximum = double.MaxValue;
						}
						// A zero-width result keeps the existing range.
						if (minimum != maximum)
						{
							return new Range(minimum, maximum); // don't change auto, but maintain size
						}
					}
				}
				return existingRange;
			}
		}
		#endregion

		#region ScopeChartImpl --> Autoscale for Scope Charts, just like strip charts, but do it as a sweep has finished
		private class ScopeChartImpl : AxisScaler
		{
			/// <summary>
			/// Works like the strip chart, but moves the window in whole steps of its own width,
			/// measured from the existing maximum, so the view jumps a page at a time instead of
			/// scrolling.
			/// </summary>
			public override Range GetRange(double[][] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, Range existingRange, ScaleType scaleType)
			{
				double currentRange = existingRange.Maximum - existingRange.Minimum;
				if ((data.GetLength(0) > 0) && !double.IsInfinity(currentRange))
				{
					// get the last item from each plot length
					double[] lastVals = new double[data.GetLength(0)];
					bool foundLast = false;
					for (int plotIndex = data.GetLowerBound(0); plotIndex < data.GetLength(0); plotIndex++)
					{
						double[] plotData = data[plotIndex];
						int plotPoints = dataLength[plotIndex];
						if ((plotData != null) && (plotPoints > 0))
						{
							foundLast = true;
							lastVals[plotIndex] = plotData[plotPoints - 1];
						}
						else
						{
							lastVals[plotIndex] = double.NaN;
						}
					}
					if (lastVals != null && foundLast)
					{
						double autoScaleMinimum = existingRange.Minimum;
						double autoScaleMaximum = existingRange.Maximum;
						double minimum = existingRange.Minimum;
						if (lastVals.Length > 1)
						{
							GetRange(lastVals, lastVals.Length, out autoScaleMinimum, out autoScaleMaximum);
						}
						else if (lastVals.Length > 0)
						{
							// With one plot, the window moves only when the last value lies
							// outside it; otherwise the band stays equal to the existing range and
							// neither branch below moves the window.
							if ((lastVals[0] > existingRange.Maximum) || (lastVals[0] < existingRange.Minimum))
							{
								autoScaleMinimum = lastVals[0];
								autoScaleMaximum = lastVals[0];
							}
						}
						if (!double.IsNaN(autoScaleMinimum) && !double.IsNaN(autoScaleMaximum))
						{
							if ((autoScaleMaximum - autoScaleMinimum > currentRange) || (autoScaleMaximum > existingRange.Maximum))
							{
								// Example with existing [0, 100]: a last value of 130 snaps the
								// minimum to 100, giving [100, 200]; 250 gives [200, 300]; and -20
								// gives [-100, 0].
								minimum = SnapToSize(existingRange.Maximum, currentRange, autoScaleMaximum);
							}
							else if (autoScaleMinimum < existingRange.Minimum)
							{
								minimum = SnapToSize(existingRange.Maximum, currentRange, autoScaleMinimum);
							}
						}
						double result2 = minimum + currentRange; // otherwise it changes into a strip chart
						if (!double.IsPositiveInfinity(result2)) // i.e. it wasn't fed bad data, like inf or NaN
						{
							if (minimum != result2)
							{
								return new Range(minimum, result2); // don't change auto, but maintain size
							}
							else if (minimum < existingRange.Minimum)
							{
								// Reached only when the width is zero or lost to rounding; the
								// range then spans from the snapped value to the nearer old end.
								return new Range(minimum, existingRange.Minimum); // don't change auto, but maintain size
							}
							else if (minimum > existingRange.Maximum)
							{
								return new Range(existingRange.Maximum, minimum); // don't change auto, but maintain size
							}
						}
					}
				}
				return existingRange;
			}

			#region Helper functions

			/// <summary>
			/// Snaps to evenly divisible for just the +- of the requested size
			/// </summary>
			private static double SnapToSize(double baseNumber, double sizeToBeDividedBy, double toNumber)
			{
				// Computes floor((toNumber - baseNumber) / size) * size + baseNumber, which is the
				// base moved by whole sizes to the step at or below toNumber. A size of zero
				// returns the base, infinities are clamped, and NaN falls back to the base.
				double result = baseNumber;
				if (sizeToBeDividedBy != 0.0)
				{
					result = Math.Floor((toNumber - baseNumber) / sizeToBeDividedBy) * sizeToBeDividedBy + baseNumber;
					if (double.IsNegativeInfinity(result))
					{
						result = double.MinValue;
					}
					else if (double.IsPositiveInfinity(result))
					{
						result = double.MaxValue;
					}
					else if (double.IsNaN(result))
					{
						result = baseNumber;
					}
				}
				return result;
			}
			#endregion
		}
		#endregion

		#region Instance Access

		public static AxisScaler Fixed
		{
			get
			{
				return FixedImplInstance;
			}
		}

		public static AxisScaler AutoScaleExact
		{
			get
			{
				return AutoScaleExactImplInstance;
			}
		}

		public static AxisScaler AutoScaleLoose
		{
			get
			{
				return AutoScaleLooseImplInstance;
			}
		}

		public static AxisScaler AutoScaleVisibleExact
		{
			get
			{
				return AutoScaleVisibleExactImplInstance;
			}
		}

		public static AxisScaler AutoScaleVisibleLoose
		{
			get
			{
				return AutoScaleVisibleLooseImplInstance;
			}
		}

		public static AxisScaler StripChart
		{
			get
			{
				return StripChartImplInstance;
			}
		}

		public static AxisScaler ScopeChart
		{
			get
			{
				return ScopeChartImplInstance;
			}
		}
		#endregion

		/// <summary>
		/// Protected, so instances come only from derived classes such as the nested strategies.
		/// </summary>
		protected AxisScaler()
		{
		}

		/// <summary>
		/// Base default returns Range.Empty; every shared strategy overrides it.
		/// </summary>
		public virtual Range GetRange(double[][] data, int[] dataLength, double[] dataMinimum, double[] dataMaximum, Range existingRange, ScaleType scaleType)
		{
			return Range.Empty;
		}

		/// <summary>
		/// True only in the two visible strategies; no GetRange calculation reads it.
		/// </summary>
		public virtual bool RequiresVisibleData
		{
			get
			{
				return false;
			}
		}

		#region Static Helpers

		/// <summary>
		/// Finds the minimum and maximum of the first dataLength entries, giving NaN for both when
		/// the count is zero or less. It then clamps infinities as the exact strategy does, so all
		/// values at negative infinity give [MinValue, 0].
		/// </summary>
		protected static void GetRange(double[] data, int dataLength, out double min, out double max)
		{
			if (dataLength > 0)
			{
				min = data[0];
				max = data[0];
				for (int i = 1; i < dataLength; i++)
				{
					double v = data[i];
					min = MathInternal.Min(min, v);
					max = MathInternal.Max(max, v);
				}
			}
			else
			{
				min = double.NaN;
				max = double.NaN;
			}

			if (double.IsNegativeInfinity(min))
			{
				min = double.MinValue;
				if (double.IsNegativeInfinity(max))
				{
					max = 0.0;
				}
			}
			if (double.IsPositiveInfinity(max))
			{
				max = double.MaxValue;
				if (double.IsPositiveInfinity(min))
				{
					min = 0.0;
				}
			}
		}
		#endregion
	}
}
