/*
 * Turns a pair of value buffers into groups of screen points for Cartesian, polar and Smith plots.
 * A factory picks a marker or line implementation by path type and fills the groups at once
 * through InitializePathPoints. That method splits the data into runs at cull locations and at NaN
 * values, and each implementation maps its values to relative cartesian coordinates, keeps them
 * within Bounds, records their extent and scales them to TargetSize. Callers then take the groups
 * in order with GetNext until it returns null, and may read the center and range of the points
 * kept.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Internal;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	internal abstract class PathPointsIterator
	{
		#region Fields
		
		// PERF: using a List<List<Point>> so we can just enumerate twice and 
		// obviate allocs to handle nulls.
		private readonly List<List<Point>> _pointsGroups = new List<List<Point>>();
		/// <summary>
		/// When set, an infinite first value also ends a run, like a NaN.
		/// </summary>
		private readonly Boolean _isPolar;
		private readonly Type _type;
		/// <summary>
		/// Cursor for GetNext; nothing resets it, so each group is handed out once.
		/// </summary>
		private Int32 _groupIndex;
		/// <summary>
		/// Minimums start at positive infinity and maximums at negative infinity, so the first
		/// point AdjustMinAndMax sees sets both.
		/// </summary>
		private Double _xMinimum = Double.PositiveInfinity;
		private Double _xMaximum = Double.NegativeInfinity;
		private Double _yMinimum = Double.PositiveInfinity;
		private Double _yMaximum = Double.NegativeInfinity;
		#endregion

		/// <summary>
		/// Region that relative points must fall in; marker points outside it are dropped, and line
		/// and area segments are cut or clamped at its edges.
		/// </summary>
		internal static readonly RelativeRect Bounds = new RelativeRect(-.1, -.1, 1.2, 1.2);
		
		#region Constructor

		protected PathPointsIterator(Size targetSize, Type type, Boolean isPolar)
		{
			TargetSize = targetSize;
			_isPolar = isPolar;
			_type = type;
		}
		#endregion

		#region Factory
		
		/// <summary>
		/// Shapes gets a marker implementation and Lines or Area a line implementation; the points
		/// are computed before returning, so the result is ready for GetNext.
		/// </summary>
		internal static PathPointsIterator GetCartesian(Buffer<Double> xValues, Buffer<Double> yValues, Size targetSize, Type pathType)
		{
			PathPointsIterator result;
			if (pathType != Type.Shapes)
				result = new CartesianLineImpl(targetSize, pathType);
			else
				result = new CartesianPointImpl(targetSize, pathType);			
			result.InitializePathPoints(xValues, yValues);
			return result;
		}
		
		internal static PathPointsIterator GetPolar(Buffer<Double> angleValues, Buffer<Double> radiusValues, Size targetSize, Type pathType)
		{
			PathPointsIterator result;
			if (pathType != Type.Shapes)
				result = new PolarLineImpl(targetSize, pathType);
			else
				result = new PolarPointImpl(targetSize, pathType);
			result.InitializePathPoints(angleValues, radiusValues);
			return result;
		}

		/// <summary>
		/// isImpedance is passed to the Smith coordinate conversion of either implementation.
		/// </summary>
		internal static PathPointsIterator GetSmith(Buffer<Double> realValues, Buffer<Double> imaginaryValues, Size targetSize, Type pathType, Boolean isImpedance)
		{
			PathPointsIterator result;
			if (pathType != Type.Shapes)
				result = new SmithLineImpl(targetSize, pathType, isImpedance);
			else
				result = new SmithPointImpl(targetSize, pathType, isImpedance);
			result.InitializePathPoints(realValues, imaginaryValues);
			return result;
		}
		#endregion
		
		#region Public API

		/// <summary>
		/// Maps the relative point (1, 0.5) for impedance or (0, 0.5) otherwise to the screen; with
		/// a 200 by 100 target, impedance gives (200, 50).
		/// </summary>
		public Point GetSmithIntersectingPoint(Boolean isImpedance)
		{
			var point = isImpedance ? new Point(1, .5) : new Point(0, .5);
			
			return GetScreen(point);
		}
		#endregion

		#region MemberAccessMethods
		
		/// <summary>
		/// Returns the groups in the order they were bundled and null once all have been taken.
		/// </summary>
		internal List<Point> GetNext()
		{
			if (_groupIndex >= _pointsGroups.Count)
				return null;
			return _pointsGroups[_groupIndex++];
		}

		internal Double XCenter
		{
			get
			{
				return (_xMaximum + _xMinimum) / 2;
			}
		}
		
		internal Double YCenter
		{
			get
			{
				return (_yMaximum + _yMinimum) / 2;
			}
		}
		
		/// <summary>
		/// Spans are measured on relative points; a span larger than Double.MaxValue is capped, and
		/// a zero span, as with a single point or all equal x values, is reported as 1.
		/// </summary>
		internal Double XRange
		{
			get
			{
				var result = Math.Min(_xMaximum - _xMinimum, Double.MaxValue);
				if (MathUtility.IsExactly(result, 0))
					result = 1;
				return result;
			}
		}
		
		internal Double YRange
		{
			get
			{
				var result = Math.Min(_yMaximum - _yMinimum, Double.MaxValue);
				if (MathUtility.IsExactly(result, 0))
					result = 1;
				return result;
			}
		}

		internal Size TargetSize { get; }

		#endregion
		
		#region Core
		/// <summary>
		/// Receives the index of the value and the start of its run, so line implementations can
		/// tell the first point of a run from later ones.
		/// </summary>
		protected abstract void CalculateNextPoint(Double xValue, Double yValue, List<Point> points, Int32 currentIndex, Int32 lastStartIndex);

		/// <summary>
		/// Does nothing for a non-positive target width or height or an empty x buffer; yValues is
		/// read at every index of xValues, so it must be at least as long.
		/// </summary>
		internal void InitializePathPoints(Buffer<Double> xValues, Buffer<Double> yValues)
		{
			if(TargetSize.Width <= 0 || TargetSize.Height <= 0 || xValues.Size == 0)
				return;
			var indexOfPoint = -1;
			
			// Cull locations come from both buffers together; nextCullIndex holds the next index
			// at which a new run must begin.
			var cullIndices = BufferExtensions.GetCullLocations(new IBuffer[] { xValues, yValues });
			
			var nextCullIndex = cullIndices.GetNextIndexValue(ref indexOfPoint, 1);
			var lastStartIndex = 0;
			var points = new List<Point>();
			var length = xValues.Size;
			for(var index = 0; index < length; index++)
			{
				// The current run is closed and a new one starts at this index, so the value here
				// becomes that run's first point.
				if (index == nextCullIndex)
				{
					BundlePoints(ref points, true);
					lastStartIndex = index;
					nextCullIndex = cullIndices.GetNextIndexValue(ref indexOfPoint, -1);
				}
				var xValue = xValues[index];
				var yValue = yValues[index];
				
				// A NaN value, or an infinite first value in polar mode, closes the run and starts
				// the next one after this index, so the bad value is skipped; for values a, NaN,
				// b, c the next run starts with b at index 2.
				if(Double.IsNaN(xValue) || Double.IsNaN(yValue) || (_isPolar && Double.IsInfinity(xValue)))
				{
					BundlePoints(ref points, true);
					lastStartIndex = index + 1;
				}
				if(index >= lastStartIndex)
					CalculateNextPoint(xValue, yValue, points, index, lastStartIndex);
			}
			// The last run is flushed without allocating a new list.
			BundlePoints(ref points, false);
		}
		
		/// <summary>
		/// Tracks the extent of the relative points kept, not of the screen points.
		/// </summary>
		protected void AdjustMinAndMax(Point relative)
		{
			if(relative.X < _xMinimum)
				_xMinimum = relative.X;
			if(relative.X > _xMaximum)
				_xMaximum = relative.X;
			if(relative.Y < _yMinimum)
				_yMinimum = relative.Y;
			if(relative.Y > _yMaximum)
				_yMaximum = relative.Y;
		}
		#endregion
		#region LineBases

		/// <summary>
		/// Shapes are separate markers; Lines and Area are paths, and Area clamps out-of-bounds
		/// endpoints to Bounds where Lines leaves them out.
		/// </summary>
		internal enum Type
		{
			Shapes,
			Lines,
			Area,
		}
		#endregion
		#region Orphans

		/// <summary>
		/// Adds the current run as a group; for Shapes even an empty run is added. With resetPoints
		/// the caller's variable gets a new list so the added group is not changed later.
		/// </summary>
		private void BundlePoints(ref List<Point> points, Boolean resetPoints)
		{
			//Line and area paths need at least two points.
			if ((_type != Type.Shapes) && (points.Count <= 1))
				return;
			_pointsGroups.Add(points);
			
			if(resetPoints)
				points = new List<Point>();
		}
		
		/// <summary>
		/// Scales by the target size and flips y so relative 0 is the bottom; (0.25, 0.75) on a 400
		/// by 200 target gives (100, 50).
		/// </summary>
		private Point GetScreen(Point relative)
		{
			return new Point(TargetSize.Width * relative.X, TargetSize.Height * (1 - relative.Y));
		}
		
		#endregion
		#region Concrete classes
		private sealed class CartesianPointImpl : PathPointsIterator
		{
			public CartesianPointImpl(Size targetSize, Type type)
				: base(targetSize, type, false)
			{ }

			protected override void CalculateNextPoint(Double xValue, Double yValue, List<Point> points, Int32 currentIndex, Int32 lastStartIndex)
			{
				// Points outside Bounds are dropped entirely and do not affect the tracked extent.
				var relative = new Point(xValue, yValue);

                if (!Bounds.Contains(relative))
				{
					return;
				}
				var pt = GetScreen(relative);
				AdjustMinAndMax(relative);
				points.Add(pt);
			}
		}
		
		private sealed class PolarPointImpl : PathPointsIterator
		{
			public PolarPointImpl(Size targetSize, Type type)
				: base(targetSize, type, true)
			{ }

			protected override void CalculateNextPoint(Double xValue, Double yValue, List<Point> points, Int32 currentIndex, Int32 lastStartIndex)
			{
				// The first buffer's value is used as the radius and the second as the angle.
				var radius = xValue;
				var theta = yValue;
				var relative = PolarCoordinateHelper.RelativeRadialToCartesianNormal(new Point(radius, theta));

				if (!Bounds.Contains(relative))
				{
					return;
				}
				var pt = GetScreen(relative);
				AdjustMinAndMax(relative);
				points.Add(pt);
			}
		}

		/// <summary>
		/// Builds line paths segment by segment: each new point forms a segment with the previous
		/// one, and the points where it crosses the edges of Bounds, plus the in-bounds endpoints,
		/// are emitted in the order of travel.
		/// </summary>
		internal abstract class LineImplBase : PathPointsIterator
		{
			[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
			protected readonly Nullable<Point>[] Points = new Nullable<Point>[] { null, null, null, null, null, null };
			private const Int32 PreviousIndex = 0;
			private const Int32 InterceptStartIndex = 1;
			private const Int32 InterceptsLength = 4;
			private const Int32 CurrentIndex = 5;
			private const Int32 PointsCount = 6;

			private Point _relativePrevious;
			private Boolean _previousInBounds;

			protected LineImplBase(Size targetSize, Type type, Boolean isPolar)
				: base(targetSize, type, isPolar)
			{ }

			protected abstract Point GetRelativePoint(Double xRaw, Double yRaw);

			/// <summary>
			/// The first point of a run is only stored as the previous point; nothing is emitted
			/// until a second point arrives, so a one-point run yields no points.
			/// </summary>
			protected override sealed void CalculateNextPoint(Double xValue, Double yValue, List<Point> points, Int32 currentIndex, Int32 lastStartIndex)
			{
				var relative = GetRelativePoint(xValue, yValue);
				if (currentIndex > lastStartIndex)
				{
					//We need to add the first in-bounds point if the first point is outside.
					if (currentIndex == lastStartIndex + 1)
					{
						// On the run's second point the first one is emitted if in bounds, or
						// clamped for Area; for Lines an outside start is stood in for by its edge
						// crossing.
						_previousInBounds = Bounds.Contains(_relativePrevious);
						if (_previousInBounds)
							Points[PreviousIndex] = _relativePrevious;
						else if (_type == Type.Area)
							Points[PreviousIndex] = ClipToBounds(_relativePrevious);
					}
					var currentInBounds = Bounds.Contains(relative);
					GetInBoundsRelativePoints(_relativePrevious, relative, _previousInBounds, currentInBounds);
					_previousInBounds = currentInBounds;
					// Slots are emitted in order and cleared, so the next segment starts with all
					// slots null.
					for (var index = 0; index < PointsCount; index++)
					{
						var point = Points[index];
						if (point != null)
						{
							var relative1 = point.Value;
							AdjustMinAndMax(relative1);
							var point1 = GetScreen(relative1);
							points.Add(point1);
							Points[index] = null;
						}
					}
				}
				_relativePrevious = relative;
			}

			/// <summary>
			/// Clamps each coordinate separately, so a point right of and below Bounds moves to its
			/// bottom-right corner.
			/// </summary>
			private static Point ClipToBounds(Point outOfBounds)
			{
				return new Point(MathUtility.Clamp(outOfBounds.X, Bounds.Left, Bounds.Right),
				                 MathUtility.Clamp(outOfBounds.Y, Bounds.Bottom, Bounds.Top));
			}

			[SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1604:ElementDocumentationMustHaveSummary", Justification = "Bug in rule")]
			protected void GetInBoundsRelativePoints(Point previous, Point current, Boolean previousInBounds, Boolean currentInBounds)
			{
				GetRelativeInterceptPoints(previous, current, previousInBounds, currentInBounds);

				if (currentInBounds)
				{
					Points[CurrentIndex] = current;
				}
				else if (_type == Type.Area)
				{
					Points[CurrentIndex] = ClipToBounds(current);
				}
			}

			//We need to find the points where the line intercepts the 4 bounding lines.
			private void GetRelativeInterceptPoints(Point previous, Point current, Boolean previousInBounds, Boolean currentInBounds)
			{
				//Return if line is completely in-bounds.
				if (previousInBounds && currentInBounds)
					return;

				//m = (y2-y1)/(x2-x1). We will reuse slope for reuse in multiple places.
				var xDelta = (current.X - previous.X);
				var yDelta = (current.Y - previous.Y);
				// The slope is NaN when both deltas are zero or both infinite.
				var slope = (current.Y - previous.Y) / (current.X - previous.X);

				//If points are identical line is a degenerate point.
				if (Double.IsNaN(slope))
				{
					// Identical points, two outside endpoints, or no vertical change give nothing
					// to add; otherwise the slope comes from the delta signs, so deltas of
					// positive and negative infinity give -1.
					if (!previousInBounds && !currentInBounds || MathUtility.IsExactly(yDelta, 0))
						return;
					
					slope = Math.Sign(yDelta) / (Double)Math.Sign(xDelta);
				}

				Double y0Intercept = Double.NaN;
				Double x0InterceptFallback = Double.NaN;
				//Calculate the y intercept of the line.
				if (Double.IsInfinity(slope))
				{
					// A vertical line has no y intercept; its x is taken from whichever endpoint
					// is finite.
					x0InterceptFallback = Double.IsInfinity(previous.X) || Double.IsInfinity(previous.Y) ? current.X : previous.X;
				}
				else if (MathUtility.IsExactly(slope, 0))
				{
					// A horizontal line keeps a constant y, taken from a finite endpoint.
					y0Intercept = Double.IsInfinity(previous.X) || Double.IsInfinity(previous.Y) ? current.Y : previous.Y;
				}
				else
				{
					y0Intercept = current.Y - slope * current.X;
					
					// If the current point yields a special value, the intercept is computed from
					// the previous point.
					if (y0Intercept.IsSpecialValue())
						y0Intercept = previous.Y - slope * previous.X;
					
				}

				// Exactly one endpoint is inside, so there is one crossing. A rising line whose
				// previous point is inside leaves through Top, and one whose previous point is
				// outside enters through Bottom; falling lines are the reverse.
				if (previousInBounds != currentInBounds)
				{
					var yBoundary = yDelta > 0 == previousInBounds ? Bounds.Top : Bounds.Bottom;
					
					var inBoundsPoint = GetXIntercept(slope, y0Intercept, yBoundary, x0InterceptFallback);
					
					//We need an X intercept before a Y intercept.
					if (!inBoundsPoint.HasValue)
					{
						// The crossing with the chosen top or bottom edge falls outside Bounds
						// horizontally, so the line crosses a side edge instead, chosen the same
						// way from the sign of xDelta.
						var xBoundary = xDelta > 0 == previousInBounds ? Bounds.Right : Bounds.Left;
						inBoundsPoint = GetYIntercept(slope, y0Intercept, xBoundary);
					}
					Points[InterceptStartIndex] = inBoundsPoint;
				}
				else
				{
					// Both endpoints are outside, yet the segment may pass through: each edge
					// whose coordinate lies between the endpoints is tested, so there are either
					// no crossings or an entry and an exit.
					Points[InterceptStartIndex] = InBoundsX(previous, current, xDelta, Bounds.Left) ? GetYIntercept(slope, y0Intercept, Bounds.Left) : null;
					Points[InterceptStartIndex + 1] = InBoundsY(previous, current, yDelta, Bounds.Bottom) ? GetXIntercept(slope, y0Intercept, Bounds.Bottom, x0InterceptFallback) : null;
					Points[InterceptStartIndex + 2] = InBoundsY(previous, current, yDelta, Bounds.Top) ? GetXIntercept(slope, y0Intercept, Bounds.Top, x0InterceptFallback) : null;
					Points[InterceptStartIndex + 3] = InBoundsX(previous, current, xDelta, Bounds.Right) ? GetYIntercept(slope, y0Intercept, Bounds.Right) : null;

					// Sorting puts the crossings in the order of travel with nulls last, so the
					// entry is emitted before the exit.
					Array.Sort(Points, InterceptStartIndex, InterceptsLength, new NullablePointComparer(xDelta, yDelta));
				}
			}

			/// <summary>
			/// Solves x = (y - b) / m; slope 2 and intercept 0 at y = 1.1 give x = 0.55. A NaN
			/// result uses the fallback x, and a result outside Bounds horizontally gives null.
			/// </summary>
			private static Point? GetXIntercept(Double slope, Double y0Intercept, Double yValue, Double x0InterceptFallback)
			{
				var xValue = (yValue - y0Intercept) / slope;
				var x = Double.IsNaN(xValue) ? x0InterceptFallback : xValue; 
				if (!Bounds.ContainsX(x))
				{
					return null;
				}
				return new Point(x, yValue);
			}

			/// <summary>
			/// Evaluates y = m * x + b; slope 0.5 and intercept 0.2 at x = 1.1 give y = 0.75, and a
			/// y outside Bounds vertically gives null.
			/// </summary>
			private static Point? GetYIntercept(Double slope, Double y0Intercept, Double xValue)
			{
				var yValue = xValue * slope + y0Intercept;
				if (!Bounds.ContainsY(yValue))
				{
					return null;
				}
				return new Point(xValue, yValue);
			}

			/// <summary>
			/// Tests inclusively whether x lies between the endpoints' x values; a zero delta takes
			/// the second branch, where both bounds are the same value.
			/// </summary>
			private static Boolean InBoundsX(Point previous, Point current, Double xDelta, Double x)
			{
				if (xDelta > 0)
					return previous.X <= x && x <= current.X;
				else
					return current.X <= x && x <= previous.X;
			}

			private static Boolean InBoundsY(Point previous, Point current, Double yDelta, Double y)
			{
				if (yDelta > 0)
					return previous.Y <= y && y <= current.Y;
				else
					return current.Y <= y && y <= previous.Y;
			}

			/// <summary>
			/// Orders points by x along the direction of x travel, then by y along the direction of
			/// y travel, with nulls last; moving left, a point at x 0.9 comes before one at x 0.1.
			/// </summary>
			private struct NullablePointComparer : IComparer<Nullable<Point>>
			{
				private readonly Int32 _xDeltaSign;
				private readonly Int32 _yDeltaSign;

				public NullablePointComparer(Double xDelta, Double yDelta)
				{
					_xDeltaSign = Math.Sign(xDelta);
					_yDeltaSign = Math.Sign(yDelta);
				}

				public Int32 Compare(Point? x, Point? y)
				{
					// Two nulls, or two equal points, compare as equal.
					if (x == y)
						return 0;
					if (!x.HasValue || !y.HasValue)
						return y == null ? -1 : 1;

					var compare = _xDeltaSign * Math.Sign(x.Value.X - y.Value.X);
					if (compare == 0)
						compare = _yDeltaSign * Math.Sign(x.Value.Y - y.Value.Y);

					return compare;
				}
			}
		}

		private sealed class CartesianLineImpl : LineImplBase
		{
			public CartesianLineImpl(Size targetSize, Type type)
				: base(targetSize, type, false)
			{ }

			protected override Point GetRelativePoint(Double xRaw, Double yRaw)
			{
				return new Point(xRaw, yRaw);
			}
		}
		
		private sealed class PolarLineImpl : LineImplBase
		{

			public PolarLineImpl(Size targetSize, Type type)
				: base(targetSize, type, true)
			{ }

			protected override Point GetRelativePoint(Double xRaw, Double yRaw)
			{
				var r = xRaw;
				var theta = yRaw;

				//Shrink points that are too large or small. This will cause log-scaled warnings to appear sooner,
				//but will prevent crashes in broken case scenarios.
				if (theta > 1e8)
					theta = 1e8;
				else if (theta < -1e8)
					theta = -1e8;
				return PolarCoordinateHelper.RelativeRadialToCartesianNormal(new Point(r, theta));
			}
		}
		
		/// <summary>
		/// Infinite values are not treated as gaps here, since this implementation is not polar.
		/// </summary>
		private sealed class SmithPointImpl : PathPointsIterator
		{
			private readonly Boolean _isImpedance;

			public SmithPointImpl(Size targetSize, Type type, Boolean isImpedance)
				: base(targetSize, type, false)
			{
				_isImpedance = isImpedance;
			}

			protected override void CalculateNextPoint(Double xValue, Double yValue, List<Point> points, Int32 currentIndex, Int32 lastStartIndex)
			{
				var relative = SmithCoordinateHelper.RelativeSmithToRelativeCartesian(new Point(xValue, yValue), _isImpedance);
				if (!Bounds.Contains(relative))
				{
					return;
				}
				AdjustMinAndMax(relative);
				points.Add(GetScreen(relative));
			}
		}

		/// <summary>
		/// Like the Smith marker implementation, this one passes false for polar, so only NaN
		/// values split its runs.
		/// </summary>
		private sealed class SmithLineImpl : LineImplBase
		{
			private readonly Boolean _isImpedance;

			public SmithLineImpl(Size targetSize, Type type, Boolean isImpedance)
				: base(targetSize, type, false)
			{
				_isImpedance = isImpedance;
			}

			protected override Point GetRelativePoint(Double xRaw, Double yRaw)
			{
				return SmithCoordinateHelper.RelativeSmithToRelativeCartesian(new Point(xRaw, yRaw), _isImpedance);
			}
		}
		#endregion
	}
}
