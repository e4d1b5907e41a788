/*
 * Answers nearest-value and adjacent-value queries on a Cartesian graph. IsValidAndCloserCore
 * scales horizontal offsets by the plot area's width-to-height ratio, which is cached until
 * ClearCachedValues clears it. For nearest-value searches, FastFindNearestValuesOnHorizontalPlot
 * uses a generic maker to reach FindNearestCartesianValuesOnPlot<T> for the mapper's data type.
 * That method binary-searches increasing buffers with RelativeComparer, calls FindClosestValue
 * when the search has a direction, and falls back to the slow search otherwise. Adjacent-value
 * searches dispatch on the raw data type in the same way and use the base implementation when the
 * data is not monotonic or no result is found.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	internal partial class QueryableGraphCartesianHelper : QueryableGraphHelper
	{
		/// <summary>
		/// Holds the cached width/height ratio; null means it is recomputed on the next read.
		/// </summary>
		private double? _widthToHeightRatio;

		internal QueryableGraphCartesianHelper(LayeredGraph graph, DataProcessorBase dataProcessor) : base(graph, dataProcessor, true)
		{ }

		/// <inheritdoc />
		protected override bool UseRelativeMonotonicSearch => true;

		/// <inheritdoc />
		protected sealed override bool IsValidAndCloserCore(NearestValueState sharedState, Point relativeCurrent, out bool searchFinished)
		{
			// Scaling makes both offsets comparable in height units: with a 400x200 plot area the
			// ratio is 2, so a relative X offset of 0.1 (40 pixels) becomes 0.2, the same as a
			// relative Y offset of 0.2 (40 pixels).
			double horzAbsoluteCurrent = (relativeCurrent.X - sharedState.RelativeStart.X) * WidthToHeightRatio;
			double vertAbsoluteCurrent = relativeCurrent.Y - sharedState.RelativeStart.Y;
			// UpdateIfCloser is skipped for invalid positions, so searchFinished must be assigned
			// here.
			searchFinished = false;
			return IsValidPosition(horzAbsoluteCurrent, vertAbsoluteCurrent, sharedState.Query)
				&& sharedState.UpdateIfCloser(horzAbsoluteCurrent, vertAbsoluteCurrent, out searchFinished);
		}

		/// <inheritdoc />
		protected sealed override void ClearCachedValues()
		{
			_widthToHeightRatio = null;
		}

		private double WidthToHeightRatio
		{
			get
			{
				if (!_widthToHeightRatio.HasValue)
				{
					var plotAreaSize = GetPlotAreaSize();
					// An effectively empty plot area yields 1 instead of dividing by its height.
					_widthToHeightRatio = !MathUtility.IsEffectivelyEmpty(plotAreaSize) ? plotAreaSize.Width / plotAreaSize.Height : 1;
				}
				return _widthToHeightRatio.AssertValue();
			}
		}

		protected sealed override ClosestValueAndIndices FastFindNearestValuesOnHorizontalPlot(IDataMapper mapper, IBuffer rawData, double initialClosestValue, FindNearestValuesOnPlotSearchArgs searchArgs)
		{
			// Make returns a delegate for FindNearestCartesianValuesOnPlot closed over the
			// mapper's data type.
			return FindNearestValuesOnPlotMaker.Make(mapper.DataType)(mapper, rawData, initialClosestValue, searchArgs);
		}

		private static IGenericMaker<Func<IDataMapper, IBuffer, double, FindNearestValuesOnPlotSearchArgs, ClosestValueAndIndices>> _findNearestValuesOnPlotMaker;

		/// <summary>
		/// The maker is built on first use and then shared by all instances.
		/// </summary>
		private static IGenericMaker<Func<IDataMapper, IBuffer, double, FindNearestValuesOnPlotSearchArgs, ClosestValueAndIndices>> FindNearestValuesOnPlotMaker =>
			_findNearestValuesOnPlotMaker ?? (_findNearestValuesOnPlotMaker = GenericMemberUtility.CreateMethodMaker<IDataMapper, IBuffer, double, FindNearestValuesOnPlotSearchArgs, ClosestValueAndIndices>(
				() => FindNearestCartesianValuesOnPlot<double>(null, null, 0, default(FindNearestValuesOnPlotSearchArgs))));
		internal static ClosestValueAndIndices FindNearestCartesianValuesOnPlot<T>(IDataMapper<T> mapper, Buffer<T> rawData, double initialClosestValue, FindNearestValuesOnPlotSearchArgs searchArgs)
		{
			var size = rawData.Size;
			var query = searchArgs.GraphQueryArgs;
			// The binary search needs at least two points in increasing order and an inclusive
			// query; any other case takes the slow linear search.
			if (size < 2 || rawData.Traits.GetMonotonicity() != Monotonicity.Increasing || !query.IsInclusive)
			{
				return SlowFindNearestValuesOnPlot(mapper, rawData, initialClosestValue, searchArgs);
			}

			int index;
			// valueCount is the number of exact matches starting at index. When it is 0,
			// FindClosestValue treats rawData[index] as the candidate after the search value and
			// index - 1 as the one before it.
			var valueCount = rawData.BinarySearch(default(T), new RelativeComparer<T>(searchArgs.SearchValue, mapper), out index);
			// With no direction, a missed exact match returns Empty.
			if (valueCount == 0 && query.Direction != SearchDirections.None)
			{
				// we didn't have an exact match but do need to respect direction
				// find closest value in given direction
				// it should potentially return 0 as the value count
				valueCount = FindClosestValue(mapper, rawData, initialClosestValue, searchArgs, ref index);
			}
			if (valueCount != 0)
			{
				// The indices run from index for valueCount entries; for example, index 4 with
				// count 3 gives [4, 5, 6].
				return new ClosestValueAndIndices(mapper.Map(rawData[index]), Enumerable.Range(index, valueCount).ToList());
			}
			return ClosestValueAndIndices.Empty;
		}

		/// <summary>
		/// Picks the nearest run of equal values on the allowed side or sides and returns its
		/// length, moving index to the run's start. It returns 0 when nothing beats the caller's
		/// initialClosestValue.
		/// </summary>
		private static int FindClosestValue<T>(IDataMapper<T> mapper, Buffer<T> rawData, double initialClosestValue, FindNearestValuesOnPlotSearchArgs searchArgs,
			ref int index)
		{
			var searchValue = searchArgs.SearchValue;
			var query = searchArgs.GraphQueryArgs;
			var direction = query.Direction;
			// Both flags may be set, which allows a match on either side.
			var searchLeft = direction.HasFlag(SearchDirections.Reverse);
			var searchRight = direction.HasFlag(SearchDirections.Forward);
			var valueCount = 0;
			var closestValue = double.PositiveInfinity;
			// Starting at infinity lets any permitted candidate win the first comparison.
			var closestValueDistance = double.PositiveInfinity;
			// index equals Size when the search value lies past the last element, so there is no
			// element at index to check.
			if (index < rawData.Size)
			{
				// check index explicitly
				var potentialClosest = mapper.Map(rawData[index]);
				// && binds tighter than ||, so each side's test pairs its own flag with its own
				// inequality.
				if (searchLeft && potentialClosest <= searchValue
					|| searchRight && potentialClosest >= searchValue)
				{
					closestValue = potentialClosest;
					closestValueDistance = Math.Abs(searchValue - closestValue);
				}
			}
			if (index > 0 && searchLeft)
			{
				// check left
				int potentialIndex, potentialValueCount;
				// CountLeft moves back to the first element of the run equal to rawData[index -
				// 1], so all duplicates are reported.
				CountLeft(index - 1, rawData, out potentialIndex, out potentialValueCount);
				var value = mapper.Map(rawData[potentialIndex]);
				var valueDistance = Math.Abs(searchValue - value);
				if (IsSameOrCloser(value, valueDistance, closestValueDistance, initialClosestValue))
				{
					index = potentialIndex;
					valueCount = potentialValueCount;
					closestValue = value;
					closestValueDistance = valueDistance;
				}
			}
			// When the left side is not taken, the run starting at index is counted; closestValue
			// still holds the candidate from the explicit check for the final test.
			if (valueCount == 0 && searchRight && index < rawData.Size)
			{
				// nothing left; check right
				CountRight(index, rawData, out valueCount);
			}
			// A NaN initialClosestValue means no earlier result, so any candidate can win.
			var currentClosestDistance = double.IsNaN(initialClosestValue) ? double.PositiveInfinity : Math.Abs(initialClosestValue - searchValue);
			// For example, with search value 5 and initial value 4 (distance 1), a candidate of 6
			// at distance 1 is rejected, while a candidate equal to 4 is kept.
			if (!IsSameOrCloser(closestValue, closestValueDistance, currentClosestDistance, initialClosestValue))
			{
				valueCount = 0;
			}
			return valueCount;
		}

		/// <summary>
		/// For data [1,2,2,2,5] and initialIndex 3, the loop stops at index 1 and valueCount
		/// becomes 3.
		/// </summary>
		private static void CountLeft<T>(int initialIndex, Buffer<T> rawData, out int index, out int valueCount)
		{
			var targetValue = rawData[initialIndex];
			index = initialIndex;
			for (int i = initialIndex - 1; i >= 0 && rawData[i].Equals(targetValue); i--)
			{
				index = i;
			}
			valueCount = initialIndex - index + 1;
		}

		/// <summary>
		/// Counts the run of elements equal to rawData[index], starting at 1; for [1,2,2,5] and
		/// index 1 the result is 2.
		/// </summary>
		private static void CountRight<T>(int index, Buffer<T> rawData, out int valueCount)
		{
			var targetValue = rawData[index];
			valueCount = 1;
			var bufferSize = rawData.Size;
			for (var i = index + 1; i < bufferSize && rawData[i].Equals(targetValue); i++)
			{
				valueCount++;
			}
		}

		/// <summary>
		/// A strictly smaller distance wins. An equal distance counts only when the value is
		/// exactly initialClosestValue, so equally near values on the other side do not replace an
		/// earlier result.
		/// </summary>
		private static bool IsSameOrCloser(double value, double valueDistance, double currentDistance,
			double initialClosestValue)
		{
			if (valueDistance < currentDistance)
				return true;
			// ReSharper disable CompareOfFloatsByEqualityOperator
			return value == initialClosestValue && valueDistance == currentDistance;
			// ReSharper restore CompareOfFloatsByEqualityOperator
		}

		private static IGenericMaker<Func<QueryableGraphCartesianHelper, IBuffer, FindAdjacentValuesSearchArgs, IEnumerable<IList<PlotValue>>>> TryFindRawMonotonicAdjacentValuesMaker
		{
			get
			{
				// Besides building the maker, Cache registers
				// TryFindRawMonotonicAdjacentValues<double> under the double/DoubleDescriptor key.
				return _tryFindRawMonotonicAdjacentValuesMaker ?? (_tryFindRawMonotonicAdjacentValuesMaker =
					GenericMemberUtility.CreateMethodMaker<QueryableGraphCartesianHelper, IBuffer, FindAdjacentValuesSearchArgs, IEnumerable<IList<PlotValue>>>(
						() => TryFindRawMonotonicAdjacentValues<double>(null, null, default(FindAdjacentValuesSearchArgs)))
					.Cache(TryFindRawMonotonicAdjacentValues<double>, Tuple.Create(typeof(double), typeof(DoubleDescriptor))));
			}
		}

		private static IGenericMaker<Func<QueryableGraphCartesianHelper, IBuffer, FindAdjacentValuesSearchArgs, IEnumerable<IList<PlotValue>>>> _tryFindRawMonotonicAdjacentValuesMaker;

		/// <inheritdoc />
		protected override IEnumerable<IList<PlotValue>> FindAdjacentValuesCore(RawDataLookup lookup, IPlotObserver plot,
			double relativeValue, int axisDimension, bool isInclusive)
		{
			var allRawData = lookup.GetRawData(plot);
			// The typed path needs the dimension to exist, more than one point and known
			// monotonicity; a null result from it also falls back to base.
			if (axisDimension < allRawData.Count && allRawData[axisDimension].Size > 1
				&& allRawData[axisDimension].Traits.GetMonotonicity() != Monotonicity.NonMonotonic)
			{
				var rawData = allRawData[axisDimension];
				var searchArgs = new FindAdjacentValuesSearchArgs(lookup, plot, relativeValue, axisDimension, isInclusive);
				var nonNullResultOrNull =
					TryFindRawMonotonicAdjacentValuesMaker.Make(rawData.DataType)(this, rawData, searchArgs);
				if (nonNullResultOrNull != null)
					return nonNullResultOrNull;
			}
			return base.FindAdjacentValuesCore(lookup, plot, relativeValue, axisDimension, isInclusive);
		}

		private static IEnumerable<IList<PlotValue>> TryFindRawMonotonicAdjacentValues<TData>(
			QueryableGraphCartesianHelper helper, IBuffer rawData, FindAdjacentValuesSearchArgs searchArgs)
		{
			var plot = searchArgs.Plot;
			// Requesting the mapper for typeof(TData) keeps the cast consistent with the typed
			// buffer.
			var mapper = (IDataMapper<TData>)GetMapper(helper.Graph, plot, searchArgs.AxisDimension, typeof(TData));
			var typedData = rawData.AssertType<Buffer<TData>>();
			var comparer = new RelativeComparer<TData>(searchArgs.RelativeValue, mapper);
			// default(TData) is the search key, which RelativeComparer ignores in favour of
			// RelativeValue.
			return helper.TryFindMonotonicAdjacentValues(searchArgs.Lookup, typedData, plot, default(TData), searchArgs.IsInclusive, comparer);
		}

		/// <summary>
		/// Bundles the query inputs into one value so they pass through the generic delegate's
		/// single argument slot.
		/// </summary>
		private struct FindAdjacentValuesSearchArgs
		{
			public RawDataLookup Lookup { get; }
			public IPlotObserver Plot { get; }
			public double RelativeValue { get; }
			public int AxisDimension { get; }
			public bool IsInclusive { get; }

			public FindAdjacentValuesSearchArgs(RawDataLookup lookup, IPlotObserver plot, double relativeValue, int axisDimension,
				bool isInclusive)
			{
				Lookup = lookup;
				Plot = plot;
				RelativeValue = relativeValue;
				AxisDimension = axisDimension;
				IsInclusive = isInclusive;
			}
		}
	}
}
