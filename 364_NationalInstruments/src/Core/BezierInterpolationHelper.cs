using System.Collections.Generic;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
	/// <summary>
	/// Fits a chain of cubic segments, one per simplified point pair, then merges neighbours while
	/// every affected segment's summed squared error stays below a zoom-scaled tolerance.
	/// </summary>
	public static class BezierInterpolationHelper
	{
		// Creates a bezier via application the fit bezier to the path figure.  May consolidate
		// multiple segments into a single segment
		public static SMPathFigure CreateBezierBestFit( SMPathFigure figure, float zoomFactor)
		{
			// Convert to set of points (X,Y)
			var points = BezierInterpolation.ConvertToPoints(figure);
			if (points == null)
			{
				return new SMPathFigure(figure.StartPoint, new List<SMPathSegment>());
			}
			// Simplify the points if we have more than 2 (so we're not just dealing with a straight line)
			points = BezierInterpolation.Simplify(points, zoomFactor);
			// We know that the line is no longer straight, so lets interpolate the points
			var segments = new List<SMPathSegment>();
			// Each returned segment carries only its two inner controls and end point; its start
			// is the previous segment's end, beginning at points[0].
			foreach (var segment in BezierInterpolation.GetBezierFit(points, zoomFactor))
			{
				segments.Add(segment);
			}
			// return a path figure created from the points
			return new SMPathFigure(points[0], segments);
		}
		
		/// <summary>
		/// Based on methods found in Graphics Gems, V, 195-245 and C# implementation found at http://www.codeguru.com/cpp/cpp/misc/misc/article.php/c6141/Curve-Interpolation.htm
		/// </summary>
		private class BezierInterpolation
		{
			// Maximum allowable absolute "error" for the fitted curve
			// (sum of the square of the distances between a point on the
			//  fitted curve and the corresponding original data point)
			const float MaxErrorTolerance = 40;
			// Minimal distance to merge 2 points together
			const float MinPointDistance = .5f;

			SMPoint[] _bezierControls;
			readonly SMPoint[] _pointsToApproximate;
			int _startIndexOfApproximatedPoints;
			int _endIndexOfApproximatedPoints;
			int _prevPointIndexOfApproximatedPoints;
			int _nextPointIndexOfApproximatedPoints;
			BezierInterpolation _nextBezier;
			BezierInterpolation _previousBezier;

			/// <summary>
			/// Index arguments are inclusive; previousPointIndex below zero or nextPointIndex at or
			/// past the array end means no neighbour, which makes that inner control coincide with
			/// its end point.
			/// </summary>
			BezierInterpolation(SMPoint[] pointsToApproximate, int startPointIndex, int endPointIndex, int previousPointIndex, int nextPointIndex)
			{
				_pointsToApproximate = pointsToApproximate;
				_startIndexOfApproximatedPoints = startPointIndex;
				_endIndexOfApproximatedPoints = endPointIndex;
				_prevPointIndexOfApproximatedPoints = previousPointIndex;
				_nextPointIndexOfApproximatedPoints = nextPointIndex;
				SMPoint? prev = null;
				SMPoint? next = null;
				if (previousPointIndex >= 0)
				{
					prev = pointsToApproximate[previousPointIndex];
				}
				if (nextPointIndex < pointsToApproximate.Length)
				{
					next = pointsToApproximate[nextPointIndex];
				}
				_bezierControls = GetBezierFit(prev, pointsToApproximate[startPointIndex], pointsToApproximate[endPointIndex], next);
			}

			/// <summary>
			/// Expands the currently applied curve by attempting to merge the next bezier into the current one.
			/// Will only succeed if there are 2 or more bezier segments being applied and the two relevant segments can be merged without greatly
			/// increasing the error function.
			/// </summary>
			bool AttemptMerge(float maxErrorTolerance)
			{
				// only if we have another segment to merge with will this matter
				if (_nextBezier == null)
				{
					return false;
				}
				// The merged curve spans from our start to the next segment's end and borrows the
				// outer neighbours of both for its tangents.
				var newBezier = new BezierInterpolation(_pointsToApproximate, // the list of source points
													   _startIndexOfApproximatedPoints, // The source point where we start
													   _nextBezier._endIndexOfApproximatedPoints, // The source point where we end
													   _prevPointIndexOfApproximatedPoints, // The preceding source point
													   _nextBezier._nextPointIndexOfApproximatedPoints); // The source point which is after the end
				BezierInterpolation prevBezier = null;
				bool prevOk = true;
				if (_previousBezier != null)
				{
					// The neighbour segments are refitted too, because their tangents depend on
					// the points adjacent to the merged span; a merge is rejected if either refit
					// gets too far from its points.
					prevBezier = new BezierInterpolation(_pointsToApproximate, // the list of source points
													  _previousBezier._startIndexOfApproximatedPoints, // the source point where we start
													  _previousBezier._endIndexOfApproximatedPoints, // the source point for the end (which is our new start)
													  _previousBezier._prevPointIndexOfApproximatedPoints, // the point that comes before out start for a nice fit
													  _nextBezier._endIndexOfApproximatedPoints); // the point that comes after our end (which is the end we are merging)
					prevOk = prevBezier.IsAcceptableAproximation(maxErrorTolerance);
				}
				BezierInterpolation nextBezier = null;
				bool nextOk = true;
				if (_nextBezier._nextBezier != null)
				{
					nextBezier = new BezierInterpolation(_pointsToApproximate, // the list of source points
														  _nextBezier._nextBezier._startIndexOfApproximatedPoints, // the start of the next bezier, which will be the end of our new curve
														  _nextBezier._nextBezier._endIndexOfApproximatedPoints, // the source point at the end of application
														  _startIndexOfApproximatedPoints,  // the source point where our curve starts (which will be the new end)
														  _nextBezier._nextBezier._nextPointIndexOfApproximatedPoints); // end needs to be crossed through
					nextOk = nextBezier.IsAcceptableAproximation(maxErrorTolerance);
				}
				// All three fits must pass before anything changes, so a rejected merge leaves the
				// chain untouched.
				if (newBezier.IsAcceptableAproximation(maxErrorTolerance) &&
					prevOk && nextOk)
				{
					// if successful, snag the data from the new Bezier and insert it into this one, and replace the next bezier with 
					// the bezier interpolation that follows the next bezier.
					CopyData(newBezier);
					if (_previousBezier != null)
					{
						_previousBezier.CopyData(prevBezier);
					}
					if (_nextBezier._nextBezier != null)
					{
						_nextBezier._nextBezier.CopyData(nextBezier);
						// reconnect to previous linked list
						_nextBezier._nextBezier._previousBezier = this;
					}
					// Unlinks the absorbed segment; the following segment's back link was already
					// pointed at this one above.
					_nextBezier = _nextBezier._nextBezier;
					return true;
				}
				return false;
			}

			void CopyData(BezierInterpolation other)
			{
				_bezierControls = other._bezierControls;
				_startIndexOfApproximatedPoints = other._startIndexOfApproximatedPoints;
				_endIndexOfApproximatedPoints = other._endIndexOfApproximatedPoints;
				_prevPointIndexOfApproximatedPoints = other._prevPointIndexOfApproximatedPoints;
				_nextPointIndexOfApproximatedPoints = other._nextPointIndexOfApproximatedPoints;
			}

			/// <summary>
			/// Error is a sum over every point in the span, so longer spans tend toward the limit
			/// even when each point is close.
			/// </summary>
			bool IsAcceptableAproximation(float maxErrorTolerance)
			{
				return EvaluateBezierFit(_bezierControls, _pointsToApproximate, _startIndexOfApproximatedPoints, _endIndexOfApproximatedPoints) < maxErrorTolerance;
			}

			/// <summary>
			/// Given a bezier curve and a set of points along with the index of the start of the points being evalutated
			/// and the index of the end of the points being evaluated, sum up the squares of the distances between the set 
			/// of points being evaluated (along the curve) and the bezier curve for the purposes of computing the "wrongness" of the
			/// equation.  
			/// </summary>
			private static float EvaluateBezierFit(SMPoint[] bezierControls, SMPoint[] fittedPoints, int startIndexOfFittedPoints, int endIndexOfFittedPoints)
			{
				var result = 0f;
				// Both end indices are included; end points lie on the curve and add roughly zero.
				for (int i = startIndexOfFittedPoints; i <= endIndexOfFittedPoints; i++)
				{
					var distance = DistanceToBezier(fittedPoints[i], bezierControls);
					result += distance * distance;
				}
				return result;
			}

			/// <summary>
			/// Computes the distance between a point and a bezier curve by first finding the closest point on the bezier curve and then 
			/// comparing the position.  This is the "wrongness" check.
			/// </summary>
			private static float DistanceToBezier(SMPoint p, SMPoint[] bezier)
			{
				float betweenness = ModelGeometryHelpers.GetClosestTValueToPoint(bezier, p);
				var bezierPoint = ModelGeometryHelpers.GetPointOnBezier(bezier, betweenness);
				return ModelGeometryHelpers.Distance(p, bezierPoint);
			}

			/// <summary>
			/// Generates control points for an equation for a bezier curve based upon three points.
			/// Essentially creates an estimation of a "good" curve between two points when the input is not
			/// all smooth.  If the curve is not provided, simply creates a straight line.
			/// </summary>
			/// <param name="prev">Optional preceding Point, used to control estimation when curve is predefined</param>
			/// <param name="start">Required beginning point of the curve (index 0 of the control points)</param>
			/// <param name="end">Required end of the curve (index 3 of the control points)</param>
			/// <param name="next">Optional index of the next point in the set of points, used to determine the next point on the curve.</param>
			private static SMPoint[] GetBezierFit(SMPoint? prev, SMPoint start, SMPoint end, SMPoint? next)
			{
				var bezierControls = new SMPoint[4];

				//start and end of control points are the same
				//as beginning and ending points of sample
				bezierControls[0] = start;
				bezierControls[3] = end;

				//compute the two inner control points
				if (!prev.HasValue)
				{
					bezierControls[1] = start;
				}
				else
				{
					// is direction to the next point, straight
					var unit = ModelGeometryHelpers.Displacement(prev.Value, end);
					Normalize(ref unit);
					// the magnitude is rougly the distance between the points
					var magnitude = ModelGeometryHelpers.Distance(start, end);
					// nudging the next control point toward the line between the two points (x ~ 33.333% of the line)
					// and away from the starting point give a nice rounded shape
					bezierControls[1] = new SMPoint((magnitude / 3.0f) * unit.X + start.X, (magnitude / 3.0f) * unit.Y + start.Y);
				}

				if (!next.HasValue)
				{
					bezierControls[2] = end;
				}
				else
				{
					// is direction to the previous, naturally point reversed path
					var unit = ModelGeometryHelpers.Displacement(next.Value, start);
					Normalize(ref unit);
					// the magnitude is rougly the distance between the two points
					var magnitude = ModelGeometryHelpers.Distance(start, end);
					// nudging the preceding control point toward the line between the two points (x ~ 33.333% of the line)
					// and away from the starting point give a nice rounded shape
					bezierControls[2] = new SMPoint((magnitude / 3.0f) * unit.X + end.X, (magnitude / 3.0f) * unit.Y + end.Y);
				}

				return bezierControls;
			}

			/// <summary>
			/// Simple helper used to ensure that a point is normalized to be a unit vector (x^2 + y^2 = 1).  
			/// If the input point is a zero vector, it is normalized by creating a unit vector currently pointing East.
			/// </summary>
			private static void Normalize(ref SMPoint p)
			{
				var l = (float)System.Math.Sqrt(p.X * p.X + p.Y * p.Y);
				// Below this length the direction is numerically meaningless, so a fixed
				// east-pointing unit vector is used instead of dividing by near zero.
				if (l > .0001)
				{
					p.X = p.X / l;
					p.Y = p.Y / l;
					return;
				}
				// this is an odd case where the line itself it flat.  In this case, we're going to create a vector to simulate
				// some support.  Here we create a vector  of 1 to the east.
				p.X = 1;
				p.Y = 0;
			}

			/// <summary>
			/// Converts the current figure into a set of points.  This is done so that we can insert a "fitted" bezier
			/// into the figure in place of the existing points.
			/// </summary>
			/// <param name="figure">The figure that we want to convert.</param>
			/// <returns>The set of SMPoints representing the existing curve created by figure</returns>
			public static SMPoint[] ConvertToPoints(SMPathFigure figure)
			{
				var segments = new List<SMPathSegment>(figure.Segments);
				// A figure without segments yields null, which the caller above checks before
				// using the result.
				if (segments.Count == 0)
				{
					return null;
				}
				// One point per segment end plus the figure's start, so n segments give n + 1
				// points.
				var points = new SMPoint[segments.Count + 1];
				points[0] = figure.StartPoint;
				for (int i = 0; i < segments.Count; i++)
				{
					points[i + 1] = ModelGeometryHelpers.GetEndOfSegment(segments[i]);
				}
				return points;
			}

			/// <summary>
			/// Simplifies the set of points by removing any that are too close to each other.  Also takes the zoom factor of the canvas into account.
			/// </summary>
			/// <param name="points">The set of points to simplify.</param>
			/// <param name="zoomFactor">The zoom factor of the canvas containing the set of points so that the minimum threshold for merging
			/// can be adjusted accordingly</param>
			/// <returns>The set of points with points that are too close removed.</returns>
			public static SMPoint[] Simplify(SMPoint[] points, float zoomFactor)
			{
				// Two or fewer points form a straight line and need no thinning.
				if (points.Length <= 2)
				{
					return points;
				}
				var results = new List<SMPoint>();
				var last = points[0];
				results.Add(last);
				var sumDist = 0f;
				// scale the minimum distance according to the zoom factor
				var minDist = MinPointDistance / zoomFactor;
				// Walks accumulated path length and keeps a point once that length exceeds the
				// threshold; the final point is always kept separately, so the loop stops one
				// short of the last pair.
				for (int i = 0; i < points.Length - 2; i += 1)
				{
					sumDist += ModelGeometryHelpers.Distance(points[i], points[i + 1]);
					if (sumDist > minDist)
					{
						results.Add(points[i + 1]);
						sumDist = 0;
					}
				}
				results.Add(points[points.Length - 1]);
				return results.ToArray();
			}

			/// <summary>
			/// Computes the collection of segments associated with the interpolated bezier fit.
			/// </summary>
			/// <returns>The set of <see cref="SMCubicBezierSegment"/>s that create the curve.</returns>
			public static IEnumerable<SMCubicBezierSegment> GetBezierFit(SMPoint[] points, float zoomFactor)
			{
				// The first segment has no point before it (index -1), so its first inner control
				// sits on its start point.
				var initialBezier = new BezierInterpolation(points, 0, 1, -1, 2);
				var bezier = initialBezier;
				// With exactly two points this loop never runs and a single segment is returned;
				// index i + 1 may equal Length, which the constructor treats as no next point.
				for (int i = 2; i < points.Length; i++)
				{
					var newBezier = new BezierInterpolation(points, i - 1, i, i - 2, i + 1);
					bezier._nextBezier = newBezier;
					newBezier._previousBezier = bezier;
					bezier = newBezier;
				}
				// Continually try to merge bezier segments until we cannot merge anything else.
				bool merged = true;
				// Tolerance shrinks as zoom grows, so a zoomed-in drawing keeps more segments; at
				// zoom 2 the limit is 40 / 2 = 20.
				var maxErrorTolerance = MaxErrorTolerance / zoomFactor;
				// Repeats full passes until one pass merges nothing, so the result does not depend
				// on how many merges a single pass happened to do.
				while (merged)
				{
					merged = false;
					bezier = initialBezier;
					while (bezier != null)
					{
						if (bezier.AttemptMerge(maxErrorTolerance))
						{
							merged = true;
						}
						// After a successful merge _nextBezier already points past the absorbed
						// segment, so the walk moves on to the segment after the merged pair.
						bezier = bezier._nextBezier;
					}
				}
				var result = new List<SMCubicBezierSegment>();
				bezier = initialBezier;
				while (bezier != null)
				{
					var segment = new SMCubicBezierSegment(bezier._bezierControls[1],
															bezier._bezierControls[2],
															bezier._bezierControls[3]);
					result.Add(segment);
					bezier = bezier._nextBezier;
				}
				return result;
			}
		}
	}
}
