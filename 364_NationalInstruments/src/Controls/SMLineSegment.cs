using System;
using System.Linq;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines a <see cref="SMPathSegment"/> with line segment.
    /// </summary>
    public class SMLineSegment : SMPathSegment
    {
        /// <summary>
        /// Base constructor initializes an EndPoint of the segment.
        /// </summary>
        /// <param name="endPoint">End point of the segment</param>
        public SMLineSegment(SMPoint endPoint)
        {
            EndPoint = endPoint;
        }

        /// <summary>
        /// Gets or sets EndPoint of the segment.
        /// </summary>
        public SMPoint EndPoint { get; set; }

        /// <summary>
        /// Method which returns new instance of the segment with parameters scaled by <see cref="scaleX"/> and <see cref="scaleY"/>.
        /// </summary>
        /// <param name="scaleX">scale parameter in horizontal direction</param>
        /// <param name="scaleY">scale parameter in vertical direction</param>
        /// <returns>New segment an instance of the <see cref="SMPathSegment"/>.</returns>
        public override SMPathSegment Scale(float scaleX, float scaleY)
        {
            // Like all segment operations, this returns a new segment and leaves this one
            // unchanged.
            return new SMLineSegment(new SMPoint(EndPoint.X * scaleX, EndPoint.Y * scaleY));
        }

        /// <summary>
        /// Method which returns new instance of the segment with flipped End-Point.
        /// </summary>
        /// <param name="horizontalFlip">flip in horizontal direction</param>
        /// <param name="verticalFlip">flip in vertical direction</param>
        /// <param name="origin">given origin</param>
        /// <returns>New segment based on flipped end-point of the segment <see cref="SMPathSegment"/></returns>
        public override SMPathSegment Flip(bool horizontalFlip, bool verticalFlip, SMPoint origin)
        {
            return new SMLineSegment(ModelGeometryHelpers.Mirror(EndPoint, horizontalFlip, verticalFlip, origin));
        }

        /// <summary>
        /// Serialize segment black to given string-builder.
        /// </summary>
        /// <param name="builder"></param>
        public override void WriteTo(StringBuilder builder)
        {
            // Writes "L x,y", with numbers in invariant format.
            builder.Append("L ").AppendPoint(EndPoint);
        }

        /// <summary>
        /// Compare with object from argument deeply
        /// </summary>
        /// <param name="other">given comparing subject</param>
        /// <returns>boolean which means the result of deep-comparison</returns>
        public override bool DeepEquals(object other)
        {
            if (other.GetType() != typeof(SMLineSegment))
                return false;
            var otherSegment = (SMLineSegment)other;
            return EndPoint.Equals(otherSegment.EndPoint);
        }
    }

    /// <summary>
    /// Defines a <see cref="SMPathSegment"/> with horizontal-line segment.
    /// </summary>
    public class SMHorizontalLineSegment : SMPathSegment
    {
        /// <summary>
        /// Base constructor with initialization fields.
        /// </summary>
        /// <param name="endX">last horizontal point</param>
        public SMHorizontalLineSegment(float endX)
        {
            EndX = endX;
        }

        /// <summary>
        /// Gets or sets end-point of the segment.
        /// </summary>
        public float EndX { get; set; }

        /// <summary>
        /// Method which returns new instance of the segment with parameters scaled by <see cref="scaleX"/>.
        /// </summary>
        /// <param name="scaleX">scale parameter in horizontal direction</param>
        /// <param name="scaleY">scale parameter in vertical direction</param>
        /// <returns>New segment an instance of the <see cref="SMPathSegment"/>.</returns>
        public override SMPathSegment Scale(float scaleX, float scaleY)
        {
            // Only X is stored, so scaleY has no effect; the Y comes from the previous segment
            // when converted.
            return new SMHorizontalLineSegment(EndX * scaleX);
        }

        /// <summary>
        /// Method which returns new instance of the segment with flipped End-Point.
        /// </summary>
        /// <param name="horizontalFlip">flip in horizontal direction</param>
        /// <param name="verticalFlip">flip in vertical direction</param>
        /// <param name="origin">given origin</param>
        /// <returns>New segment based on flipped end-point of the segment <see cref="SMPathSegment"/></returns>
        public override SMPathSegment Flip(bool horizontalFlip, bool verticalFlip, SMPoint origin)
        {
            // Mirroring X about origin: with origin.X 10 and EndX 4 the result is 16. A vertical
            // flip leaves the segment as it is, because Y is taken from the previous segment.
            if (horizontalFlip)
                return new SMHorizontalLineSegment(2 * origin.X - EndX);

            return new SMHorizontalLineSegment(EndX);
        }

        /// <summary>
        /// Serialize segment black to given string-builder.
        /// </summary>
        /// <param name="builder"></param>
        public override void WriteTo(StringBuilder builder)
        {
            builder.Append("H ").AppendFloat(EndX);
        }

        /// <summary>
        /// Compare with object from argument deeply
        /// </summary>
        /// <param name="other">given comparing subject</param>
        /// <returns>boolean which means the result of deep-comparison</returns>
        public override bool DeepEquals(object other)
        {
            if(other.GetType() != typeof(SMHorizontalLineSegment))
                return false;
            var otherSegment = (SMHorizontalLineSegment)other;
            return EndX.Equals(otherSegment.EndX);
        }
    }

    /// <summary>
    /// Defines a <see cref="SMPathSegment"/> with vertical-line segment.
    /// </summary>
    public class SMVerticalLineSegment : SMPathSegment
    {
        /// <summary>
        /// Base constructor initialize an EndPoint of the segment.
        /// </summary>
        /// <param name="endY">End point of the segment</param>
        public SMVerticalLineSegment(float endY)
        {
            EndY = endY;
        }

        /// <summary>
        /// Gets or sets end-point of the segment.
        /// </summary>
        public float EndY { get; set; }

        /// <summary>
        /// Method which returns new instance of the segment with parameters scaled by <see cref="scaleX"/>.
        /// </summary>
        /// <param name="scaleX">scale parameter in horizontal direction</param>
        /// <param name="scaleY">scale parameter in vertical direction</param>
        /// <returns>New segment an instance of the <see cref="SMPathSegment"/>.</returns>
        public override SMPathSegment Scale(float scaleX, float scaleY)
        {
            // Only Y is stored, so scaleX has no effect.
            return new SMVerticalLineSegment(EndY * scaleY);
        }

        /// <summary>
        /// Method which returns new instance of the segment with flipped End-Point.
        /// </summary>
        /// <param name="horizontalFlip">flip in horizontal direction</param>
        /// <param name="verticalFlip">flip in vertical direction</param>
        /// <param name="origin">given origin</param>
        /// <returns>New segment based on flipped end-point of the segment <see cref="SMPathSegment"/></returns>
        public override SMPathSegment Flip(bool horizontalFlip, bool verticalFlip, SMPoint origin)
        {
            // Mirroring Y about origin: with origin.Y 10 and EndY 4 the result is 16. A horizontal
            // flip leaves the segment unchanged.
            if (verticalFlip)
                return new SMVerticalLineSegment(2 * origin.Y - EndY);
            return new SMVerticalLineSegment(EndY);
        }

        /// <summary>
        /// Serialize segment black to given string-builder.
        /// </summary>
        /// <param name="builder"></param>
        public override void WriteTo(StringBuilder builder)
        {
            builder.Append("V ").AppendFloat(EndY);
        }

        /// <summary>
        /// Compare with object from argument deeply
        /// </summary>
        /// <param name="other">given comparing subject</param>
        /// <returns>boolean which means the result of deep-comparison</returns>
        public override bool DeepEquals(object other)
        {
            if (other.GetType() != typeof(SMVerticalLineSegment))
                return false;
            var otherSegment = (SMVerticalLineSegment)other;
            return EndY.Equals(otherSegment.EndY);
        }
    }

}
