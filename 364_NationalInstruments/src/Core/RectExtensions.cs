using System;
using System.Windows;
using NationalInstruments.Controls;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Extension methods for the Rect class
    /// </summary>
    public static class RectExtensions
    {
        /// <summary>
        /// Gets the center of the rectangle
        /// </summary>
        /// <returns>center</returns>
        public static Point GetCenter(this Rect rect)
        {
            return new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        /// <summary>
        /// Tells whether a rectangle has valid bounds
        /// </summary>
        /// <param name="rect">Rect to check valid</param>
        /// <returns>true if the Rect has valid dimensions</returns>
        public static bool IsDefined(this Rect rect)
        {
            // Width and Height may be infinite, but the position may be negative infinity only on
            // an axis whose size is positive infinity, so a rectangle that extends without bound
            // from minus infinity still counts as defined. A non-negative size with a finite
            // position is the normal case.
            return rect.Width >= 0 &&
                    rect.Height >= 0 &&
                    rect.Top < Double.PositiveInfinity &&
                    rect.Left < Double.PositiveInfinity &&
                    (rect.Top > Double.NegativeInfinity || rect.Height == Double.PositiveInfinity) &&
                    (rect.Left > Double.NegativeInfinity || rect.Width == Double.PositiveInfinity);
        }

        /// <summary>
        /// Determines whether the rectangle intersects this rectangle.
        /// Rectangles that share an edge are considered to intersect.
        /// If either rectangle is empty, returns true
        /// </summary>
        /// <param name="rect">The rectangle to test</param>
        /// <returns>This method returns true if rect intersects
        ///  this rectangle</returns>
        /// <remarks>If either rectangle is empty, returns true</remarks>
        public static bool Intersects(this Rect self, Rect rect)
        {
            // An empty rectangle counts as intersecting anything, so callers never filter it out
            // as a miss. An infinite width or height skips the edge test on that axis, because
            // Right or Bottom would come from infinity arithmetic. Touching edges pass because the
            // tests use >=.
            return self.IsEmpty || rect.IsEmpty ||
                   ((self.Width == Double.PositiveInfinity || self.Right >= rect.Left) &&
                   (rect.Width == Double.PositiveInfinity || rect.Right >= self.Left) &&
                   (self.Height == Double.PositiveInfinity || self.Bottom >= rect.Top) &&
                   (rect.Height == Double.PositiveInfinity || rect.Bottom >= self.Top));
        }

        /// <summary>
        /// Gets the center of the rectangle
        /// </summary>
        /// <returns>center</returns>
        public static SMPoint GetCenter(this SMRect rect)
        {
            return new SMPoint(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
        }

        /// <summary>
        /// Determines whether the rectangle intersects this rectangle.
        /// Rectangles that share an edge are considered to intersect.
        /// If either rectangle is empty, returns true
        /// </summary>
        /// <param name="rect">The rectangle to test</param>
        /// <returns>This method returns true if rect intersects
        ///  this rectangle</returns>
        /// <remarks>If either rectangle is empty, returns true</remarks>
        public static bool Intersects(this SMRect self, SMRect rect)
        {
            // This mirrors the Rect overload: emptiness short-circuits to true, infinite extents
            // skip that axis, and shared edges count as intersecting.
            return self.IsEmpty || rect.IsEmpty ||
                   ((self.Width == Double.PositiveInfinity || self.Right >= rect.Left) &&
                   (rect.Width == Double.PositiveInfinity || rect.Right >= self.Left) &&
                   (self.Height == Double.PositiveInfinity || self.Bottom >= rect.Top) &&
                   (rect.Height == Double.PositiveInfinity || rect.Bottom >= self.Top));
        }

        /// <summary>
        /// Gets the shortest orthogonal distance between a point and a rectangle
        /// </summary>
        /// <param name="rect">rectangle</param>
        /// <param name="p">point</param>
        /// <returns>a struct with relative position and closest orthogonal distance</returns>
        public static RectOrthogonalDistance GetNearestOrthogonalDistance(this SMRect rect, SMPoint p)
        {
            // These are signed offsets from each edge. For the point (5,5) and the rectangle
            // (0,0,10,4), dl=5, dr=-5, dt=5 and db=1, so the point lies below the rectangle.
            var dl = p.X - rect.Left;
            var dt = p.Y - rect.Top;
            var dr = p.X - rect.Right;
            var db = p.Y - rect.Bottom;

            // This is the distance to the nearer vertical edge and to the nearer horizontal edge,
            // narrowed to float. For the example above, h=5 and v=1.
            float h = Math.Min(Math.Abs(dl), Math.Abs(dr));
            float v = Math.Min(Math.Abs(dt), Math.Abs(db));
            var position = RelativePositionOfPointToRectangle.None;
            // Outside the rectangle, a point can be beyond two edges at once, so corner positions
            // combine two flags, such as Top|Left. A point lying on an edge also gets that edge's
            // flag, because the tests use <= and >=.
            if (!rect.Contains(p))
            {
                position |= dl <= 0 ? RelativePositionOfPointToRectangle.Left : RelativePositionOfPointToRectangle.None;
                position |= dr >= 0 ? RelativePositionOfPointToRectangle.Right : RelativePositionOfPointToRectangle.None;
                position |= dt <= 0 ? RelativePositionOfPointToRectangle.Top : RelativePositionOfPointToRectangle.None;
                position |= db >= 0 ? RelativePositionOfPointToRectangle.Bottom : RelativePositionOfPointToRectangle.None;
            }
            else
            {
                // Inside the rectangle, only the single nearest edge is flagged. The distance
                // along the other axis is zeroed, so the result describes a pure perpendicular
                // approach to that edge. On a tie, the horizontal edges win.
                if (h < v)
                {
                    position |= Math.Abs(dl) < Math.Abs(dr)
                        ? RelativePositionOfPointToRectangle.Left
                        : RelativePositionOfPointToRectangle.Right;
                    v = 0;
                }
                else
                {
                    position |= Math.Abs(dt) < Math.Abs(db)
                        ? RelativePositionOfPointToRectangle.Top
                        : RelativePositionOfPointToRectangle.Bottom;
                    h = 0;
                }
            }

            // For a single side flag, the perpendicular distance goes in the third argument and
            // the along-edge offset in the first. Left and Right measure the perpendicular along
            // X, so h goes third.
            if (position == RelativePositionOfPointToRectangle.Left || position == RelativePositionOfPointToRectangle.Right)
            {
                return new RectOrthogonalDistance(v, position, h);
            }
            if (position == RelativePositionOfPointToRectangle.Top || position == RelativePositionOfPointToRectangle.Bottom)
            {
                return new RectOrthogonalDistance(h, position, v);
            }

            // Corner or unflagged cases reach this line. The smaller of the two distances goes
            // first.
            return v < h ? new RectOrthogonalDistance(v, position, h) : new RectOrthogonalDistance(h, position, v);
        }

        /// <summary>
        /// Subtracts two rectangles
        /// </summary>
        /// <param name="rect1">rectangle 1</param>
        /// <param name="rect2">rectangle 2</param>
        /// <returns>a rect difference</returns>
        public static RectDifference Subtract(this SMRect rect1, SMRect rect2)
        {
            // This subtracts component-wise, and each field may be negative. For (10,10,50,20)
            // minus (8,12,40,20), the result is (2,-2,10,0).
            return new RectDifference(rect1.X - rect2.X, rect1.Y - rect2.Y, rect1.Width - rect2.Width, rect1.Height - rect2.Height);
        }
    }
}
