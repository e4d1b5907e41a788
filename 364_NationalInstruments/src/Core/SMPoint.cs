using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A point with two dimensions using doubles. This is wrapper for the native <see cref="System.Windows.Point"/>. It takes the best from that native class, it's builtin
    /// operations now static and adds a dependency into our code isn't there. It also adds support for invalid points.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("SMPoint, X = {X}, Y = {Y}")]
    public struct SMPoint
    {
        /// <summary>
        /// A point at (0,0)
        /// </summary>
        public static readonly SMPoint Empty = new SMPoint(0, 0);
        /// <summary>
        /// Points are considered invalid if both components have the value NaN. This value indicates an invalid point
        /// </summary>
        public static readonly SMPoint InvalidSMPoint = new SMPoint(float.NaN, float.NaN);
        
        /// <summary>
        /// True when the point is invalid, false otherwise.
        /// </summary>
        public bool IsInvalid => float.IsNaN(X) || float.IsNaN(Y);
       
        /// <summary>
        /// Constructor setting up X, Y as floats
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        public SMPoint(float x, float y)
            : this()
        {
            // Storage is float even though the native Point uses double, so every conversion in
            // from double narrows the value.
            this.X = x;
            this.Y = y;
        }

        /// <summary>
        /// Constructor setting up X, Y as doubles.  We actually store the X, Y as floats.
        /// </summary>
        /// <param name="x">X coordinate</param>
        /// <param name="y">Y coordinate</param>
        public SMPoint(double x, double y)
            : this((float)x, (float)y)
        {
        }

        #region Public Properties: X and Y

        /// <summary>
        /// The X arithmetic property
        /// </summary>
        public float X { get; set; }

        /// <summary>
        /// The Y arithmetic property
        /// </summary>
        public float Y { get; set; }
        #endregion

        /// <summary>
        /// Converts an system.windows.point to an SMPoint implicitly
        /// </summary>
        /// <param name="point">System.Windows.Point to convert</param>
        /// <returns>A converted geometry</returns>
        public static implicit operator SMPoint(System.Windows.Point point)
        {
            // Narrowing from double loses precision, so a native point converted here and back can
            // differ slightly from the original.
            return new SMPoint((float)point.X, (float)point.Y);
        }

        /// <summary>
        /// Converts an SMPoint to a System.Windows.Point implicitly
        /// </summary>
        /// <param name="point">SMPoint to convert</param>
        /// <returns>A converted geometry</returns>
        public static implicit operator System.Windows.Point(SMPoint point)
        {
            return new System.Windows.Point((double)point.X, (double)point.Y);
        }

        /// <summary>
        /// Converts a System.Win.Vector to an SMPoint implicitly
        /// </summary>
        /// <param name="vector">System.Windows.Vector to convert</param>
        /// <returns>A converted geometry</returns>
        public static implicit operator SMPoint(System.Windows.Vector vector)
        {
            // Only the vector's components are kept; the result is treated as a position, not a
            // direction.
            return new SMPoint((float)vector.X, (float)vector.Y);
        }

        /// <summary>
        /// Gets the point moved by the given offsets.
        /// </summary>
        /// <param name="offsetX">The horizontal offset.</param>
        /// <param name="offsetY">The vertical offset.</param>
        /// <returns>The moved point.</returns>
        public SMPoint OffsetBy(double offsetX, double offsetY)
        {
            return new SMPoint(X + offsetX, Y + offsetY);
        }

        /// <summary>
        /// Converts an SMPoint to a System.Windows.Point explicitly
        /// </summary>
        /// <returns>A converted geometry</returns>
        public System.Windows.Point ToNativePoint()
        {
            // Uses the implicit operator defined above, so this widens to double without loss.
            return (System.Windows.Point)this;
        }

        /// <summary>
        /// Determines whether two points are not equal.
        /// </summary>
        /// <param name="firstPoint">Left side of operator</param>
        /// <param name="secondPoint">Right side of operator</param>
        /// <returns>True if the points are not equal, false otherwise</returns>
        public static bool operator !=(SMPoint firstPoint, SMPoint secondPoint)
        {
            return !(firstPoint == secondPoint);
        }

        /// <summary>
        /// Compares two points for equality
        /// </summary>
        /// <param name="firstPoint">The first SMPoint</param>
        /// <param name="secondPoint">The second SMPoint</param>
        /// <returns>True if the points are equal, false otherwise</returns>
        public static bool operator ==(SMPoint firstPoint, SMPoint secondPoint)
        {
            // Two NaN components count as equal here, so InvalidSMPoint == InvalidSMPoint is true
            // even though NaN == NaN is false for plain floats.
            return ((firstPoint.X == secondPoint.X) || (float.IsNaN(firstPoint.X) && float.IsNaN(secondPoint.X)))
                && ((firstPoint.Y == secondPoint.Y) || (float.IsNaN(firstPoint.Y) && float.IsNaN(secondPoint.Y)));
        }

        /// <summary>
        /// Compares two points for equality
        /// </summary>
        /// <param name="obj">The object to compare to
        /// </param>
        /// <returns>True if the Point objects are equal, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // Only a boxed SMPoint can match; a boxed native Point is not converted and returns
            // false.
            if (obj is SMPoint)
            {
                SMPoint comparisonObject = (SMPoint)obj;
                return (this == comparisonObject);
            }
            return false;
        }

        /// <summary>
        /// Adds two point objects together
        /// </summary>
        /// <param name="firstPoint">The first SMPoint</param>
        /// <param name="secondPoint">The second SMPoint</param>
        /// <returns>The result of the addition</returns>
        public static SMPoint operator +(SMPoint firstPoint, SMPoint secondPoint)
        {
            // Any NaN component carries through, so adding to an invalid point gives an invalid
            // point.
            return new SMPoint(firstPoint.X + secondPoint.X, firstPoint.Y + secondPoint.Y);
        }

        /// <summary>
        /// Adds two point objects together
        /// </summary>
        /// <param name="left">The first SMPoint</param>
        /// <param name="right">The second SMPoint</param>
        /// <returns>The result of the addition</returns>
        public static SMPoint Add(SMPoint left, SMPoint right)
        {
            return left + right;
        }

        /// <summary>
        /// Subtracts two points
        /// </summary>
        /// <param name="left">The first SMPoint</param>
        /// <param name="right">The second SMPoint</param>
        /// <returns>The result of the subtraction</returns>
        public static SMPoint operator -(SMPoint left, SMPoint right)
        {
            return new SMPoint(left.X - right.X, left.Y - right.Y);
        }

        /// <summary>
        /// Subtracts two points
        /// </summary>
        /// <param name="left">The first SMPoint</param>
        /// <param name="right">The second SMPoint</param>
        /// <returns>The result of the subtraction</returns>
        public static SMPoint Subtract(SMPoint left, SMPoint right)
        {
            return left - right;
        }

        /// <summary>
        /// Multiplies the point by a matrix.  
        /// p * M: Transforms the point by the specified matrix.
        /// Result.X = X * M11+Y * M21+OffsetX
        /// Result.Y = X * M12+Y * M22+OffsetY
        /// </summary>
        /// <param name="point">The SMPoint to transform</param>
        /// <param name="matrix">The matrix to use to perform the transformation</param>
        /// <returns>The transformed geometry</returns>
        public static SMPoint Multiply(SMPoint point, Matrix matrix)
        {
            // Applies the full affine transform including the translation; M11, M21 and OffsetX
            // feed X, and M12, M22 and OffsetY feed Y. The double sum is narrowed back to float.
            return new SMPoint(point.X * matrix.M11 + point.Y * matrix.M21 + matrix.OffsetX, point.X * matrix.M12 + point.Y * matrix.M22 + matrix.OffsetY);
        }

        /// <summary>
        /// Gets a hash code for this point
        /// </summary>
        /// <returns>A hash code that represents this geometry</returns>
        public override int GetHashCode()
        {
            // Equal points give equal codes, including two invalid points, because NaN has a fixed
            // hash value.
            int hashCode = this.X.GetHashCode();
            hashCode = 31 * hashCode + Y.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Calculates the relative coordinate pair from the current pair of coordinates
        /// </summary>
        /// <param name="deltaX">The x-coordinates offset</param>
        /// <param name="deltaY">The y-coordinates offset</param>
        /// <returns>Relative coordinate</returns>
        public SMPoint Offseted(double deltaX, double deltaY)
        {
            // Works on a copy of this struct, so the original point is left unchanged.
            var offsetPoint = this;
            offsetPoint.X += (float)deltaX;
            offsetPoint.Y += (float)deltaY;

            return offsetPoint;
        }

        /// <summary>
        /// Calculates the relative coordinate pair from the current pair of coordinates
        /// </summary>
        /// <param name="value">The size to offset with</param>
        /// <returns>Relative coordinate</returns>
        public SMPoint Offseted(SMSize value)
        {
            // Width is added to X and Height to Y; a point (1,2) offset by a 3 by 4 size gives
            // (4,6).
            var offsetPoint = this;
            offsetPoint.X += value.Width;
            offsetPoint.Y += value.Height;

            return offsetPoint;
        }

        /// <summary>
        /// Negate the coordinate pair from the current pair of X and Y coordinates
        /// </summary>
        /// <returns>The negated coordinate pair</returns>
        public SMPoint Negated()
        {
            return new SMPoint(-this.X, -this.Y);
        }

        /// <summary>
        /// Gets the distance to the given point
        /// </summary>
        /// <param name="otherPoint">The SMPoint to calculate with</param>
        /// <returns>The distance to the given <paramref name="otherPoint"/></returns>
        public float DistanceToOtherPoint(SMPoint otherPoint)
        {
            // For (0,0) and (3,4) this gives 5. Any NaN coordinate makes the result NaN.
            return (float)Math.Sqrt(Math.Pow(this.X - otherPoint.X, 2) + Math.Pow(this.Y - otherPoint.Y, 2));
        }

        /// <summary>
        /// Gets the squared distance to the given point
        /// </summary>
        /// <param name="otherPoint">The SMPoint to calculate with</param>
        /// <returns>The squared distance to the given <paramref name="otherPoint"/></returns>
        public float SquaredDistanceToOtherPoint(SMPoint otherPoint)
        {
            // Skips the square root, so (0,0) to (3,4) gives 25; comparing these avoids the root
            // when only ordering matters.
            return (float)(Math.Pow(this.X - otherPoint.X, 2) + Math.Pow(this.Y - otherPoint.Y, 2));
        }

        /// <summary>
        /// Determine if the point is within the provided delta of the other point
        /// </summary>
        /// <param name="other">point to compare to</param>
        /// <param name="delta">distance being compared</param>
        /// <returns>bool</returns>
        public bool IsSameWithinDelta(SMPoint other, float delta)
        {
            // The comparison is strict, so a point exactly delta away is not counted as the same.
            // A NaN distance always gives false.
            return Math.Abs(this.DistanceToOtherPoint(other)) < delta;
        }

        /// <summary>
        /// Returns a string representation of the the SMPoint
        /// </summary>
        /// <returns>String representation of instance in the same manner as native Point</returns>
        public override string ToString()
        {
            // Formats through the native Point with the invariant culture so the output can be
            // read back by Parse.
            return ((System.Windows.Point)this).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Creates a new SMPoint instance based on two double values as a string
        /// </summary>
        /// <param name="source">The string representation of the SMPoint.  This is the same format as the native SMPoint</param>
        /// <returns>A new SMPoint as specified by the parameter.</returns>
        /// <exception cref="System.InvalidOperationException">If the supplied string is not in the right format</exception>
        public static SMPoint Parse(string source)
        {
            // Parsing is done by the native Point, so the accepted format is whatever
            // System.Windows.Point.Parse accepts, and the double result is narrowed to float.
            return (SMPoint)System.Windows.Point.Parse(source);
        }

        /// <summary>
        /// Tries to parse the string to an SMPoint.  On failure, this returns SMPoint.InvalidSMPoint
        /// </summary>
        /// <param name="source">String representation of the SMPoint</param>
        /// <returns>SMPoint if parsable, otherwise SMPoint.InvalidSMPoint</returns>
        public static SMPoint TryParse(string source)
        {
            // Starts as the invalid marker so that any caught failure below returns it unchanged.
            var point = SMPoint.InvalidSMPoint;

#pragma warning disable ET009 // Don't ever catch Exception
            // Only FormatException and InvalidOperationException are caught; any other exception
            // from Parse still reaches the caller.
            try
            {
                point = Parse(source);
            }
            catch (FormatException)
            {
                // Intentional. We just use the Invalid value if this happens.  To support full TryParse semantics would require
                // custom formatting which overkill for right now.
            }
            catch (InvalidOperationException)
            {
                // Intentional. We just use the Invalid value if this happens.  To support full TryParse semantics would require
                // custom formatting which overkill for right now.
            }
#pragma warning restore ET009 // Don't ever catch Exception

            return point;
        }

        /// <summary>
        /// Determine the center of all the points
        /// </summary>
        /// <param name="points">An <see cref="IEnumerable"/> of <see cref="SMPoint"/>s</param>
        /// <returns>An SMPoint which is the center of the rectangle describing all of the points</returns>
        public static SMPoint GetCentroid(IEnumerable<SMPoint> points)
        {
            // Materialises the sequence once so it is enumerated a single time for both averages.
            var pointList = points.ToList();
            // The mean of all X values and the mean of all Y values, so (0,0), (2,0) and (4,6)
            // give (2,2). An empty sequence makes Average throw InvalidOperationException.
            return new SMPoint(pointList.Select(p => p.X).Average(), pointList.Select(p => p.Y).Average());
        }

        /// <summary>
        /// Converts this <see cref="SMPoint"/> to an <see cref="SMSize"/>.
        /// </summary>
        /// <returns>An SMSize with the same values as this <see cref="SMPoint"/></returns>
        public SMSize ToSMSize()
        {
            return new SMSize(X, Y);
        }

        /// <summary>
        /// Truncates the respective points of this <see cref="SMPoint"/>.
        /// </summary>
        public SMPoint Truncate()
        {
            // Math.Truncate rounds toward zero, so (1.7, -1.7) becomes (1, -1).
            return new SMPoint(Math.Truncate(X), Math.Truncate(Y));
        }
    }
}
