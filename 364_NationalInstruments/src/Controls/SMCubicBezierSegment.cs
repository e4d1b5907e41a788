using System;
using System.Linq;
using System.Text;
using NationalInstruments.Core;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Defines a <see cref="SMPathSegment"/> for a Cubic Bezier segment.
    /// 
    /// Cubic Bezier curve is defined by start- and end-points and control points.
    ///   Start-point of a curve is defined by end-point of previous segment of geometry.
    ///   Control points define a curviness of a segment. Cubic Bezier uses one or two
    ///   control points to draw a segment. If only one control point is defined - then segment
    ///   is drawed as a continuation (smooth) for current segment.
    /// </summary>
    public class SMCubicBezierSegment : SMPathSegment
    {
        /// <summary>
        /// First control-point for a segment.
        /// </summary>
        public SMPoint ControlPoint1 { get; set; } = SMPoint.InvalidSMPoint;

        /// <summary>
        /// Second control-point for the segment.
        /// </summary>
        public SMPoint ControlPoint2 { get; set; } = SMPoint.InvalidSMPoint;

        /// <summary>
        /// End-Point for the segment.
        /// </summary>
        public SMPoint EndPoint { get; set; } = SMPoint.InvalidSMPoint;

        /// <summary>
        /// Ctor. Makes segment which uses Two control-points for its curve definition.
        /// </summary>
        public SMCubicBezierSegment(SMPoint controlPoint1, SMPoint controlPoint2, SMPoint endPoint)
        {
            // IsSmooth follows which constructor was used; ControlPoint1 keeps the invalid marker
            // in the smooth form.
            IsSmooth = false;
            ControlPoint1 = controlPoint1;
            ControlPoint2 = controlPoint2;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Ctor. Makes segment which uses Single control-point for it curve definition.
        /// </summary>
        public SMCubicBezierSegment(SMPoint controlPoint2, SMPoint endPoint)
        {
            // ControlPoint1 keeps its initial SMPoint.InvalidSMPoint, which Scale, Flip and
            // WriteTo use to pick the smooth form.
            IsSmooth = true;
            ControlPoint2 = controlPoint2;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Gets or sets style of a curve of the segment.
        /// </summary>
        public bool IsSmooth { get; set; }

        /// <summary>
        /// Method which returns new instance of the segment with parameters scaled by <see cref="scaleX"/> and <see cref="scaleY"/>.
        /// </summary>
        /// <param name="scaleX">scale parameter in horizontal direction</param>
        /// <param name="scaleY">scale parameter in vertical direction</param>
        /// <returns>New segment an instance of the <see cref="SMPathSegment"/>.</returns>
        public override SMPathSegment Scale(float scaleX, float scaleY)
        {
            // The form is chosen from ControlPoint1 rather than IsSmooth, so the copy follows the
            // marker even if IsSmooth was set by hand.
            if (!ControlPoint1.Equals(SMPoint.InvalidSMPoint))
            {
                return new SMCubicBezierSegment(
                    new SMPoint(ControlPoint1.X * scaleX, ControlPoint1.Y * scaleY),
                    new SMPoint(ControlPoint2.X * scaleX, ControlPoint2.Y * scaleY),
                    new SMPoint(EndPoint.X * scaleX, EndPoint.Y * scaleY)
                    );
            }
            return new SMCubicBezierSegment(
                new SMPoint(ControlPoint2.X * scaleX, ControlPoint2.Y * scaleY),
                new SMPoint(EndPoint.X * scaleX, EndPoint.Y * scaleY)
                );
        }

        /// <summary>
        /// Method which returns new instance of the segment with flipped Control-Points and the End-Point.
        /// </summary>
        /// <param name="horizontalFlip">flip in horizontal direction</param>
        /// <param name="verticalFlip">flip in vertical direction</param>
        /// <param name="origin">given origin</param>
        /// <returns>New segment based on flipped end-point of the segment <see cref="SMPathSegment"/></returns>
        public override SMPathSegment Flip(bool horizontalFlip, bool verticalFlip, SMPoint origin)
        {
            // As in Scale, the marker on ControlPoint1 picks the two-point or the one-point form;
            // mirroring the marker point itself is avoided.
            if (!ControlPoint1.Equals(SMPoint.InvalidSMPoint))
            {
                return new SMCubicBezierSegment(
                    ModelGeometryHelpers.Mirror(ControlPoint1, horizontalFlip, verticalFlip, origin),
                    ModelGeometryHelpers.Mirror(ControlPoint2, horizontalFlip, verticalFlip, origin),
                    ModelGeometryHelpers.Mirror(EndPoint, horizontalFlip, verticalFlip, origin)
                    );
            }
            return new SMCubicBezierSegment(
                ModelGeometryHelpers.Mirror(ControlPoint2, horizontalFlip, verticalFlip, origin),
                ModelGeometryHelpers.Mirror(EndPoint, horizontalFlip, verticalFlip, origin)
                );
        }

        /// <summary>
        /// Serialize segment black to given string-builder.
        /// </summary>
        /// <param name="builder"></param>
        public override void WriteTo(StringBuilder builder)
        {
            // The local is true when ControlPoint1 is set, which selects the full "C" form with
            // three points; otherwise the "S" form writes two points.
            var isSmooth = !ControlPoint1.Equals(SMPoint.InvalidSMPoint);
            builder.Append(isSmooth ? "C " : "S ");
            if(isSmooth)
                builder.AppendPoint(ControlPoint1).Append(' ');
            builder.AppendPoint(ControlPoint2).Append(' ').AppendPoint(EndPoint);
        }

        /// <summary>
        /// Compare with object from argument deeply
        /// </summary>
        /// <param name="other">given comparing subject</param>
        /// <returns>boolean which means the result of deep-comparison</returns>
        public override bool DeepEquals(object other)
        {
            if (other.GetType() != typeof(SMCubicBezierSegment))
                return false;

            var castedOther = (SMCubicBezierSegment) other;

            // ControlPoint1 is compared too, so two smooth segments match only if both hold the
            // marker.
            return IsSmooth.Equals(castedOther.IsSmooth)
                   && ControlPoint1.Equals(castedOther.ControlPoint1)
                   && ControlPoint2.Equals(castedOther.ControlPoint2)
                   && EndPoint.Equals(castedOther.EndPoint);
        }
    }

    /// <summary>
    /// Defines a <see cref="SMPathSegment"/> for a Quadratic Bezier segment.
    /// 
    /// Quadratic Bezier curve is defined by start- and end-points and control point.
    ///   Start-point of a curve is defined by end-point of previous segment of geometry.
    ///   Control point defines a curviness of a segment. Quadratic Bezier uses one 
    ///   control point to draw a segment. If only one control point is defined - then segment
    ///   is drawed as a continuation (smooth) for current segment.
    /// </summary>
    public class SMQuadraticBezierSegment : SMPathSegment
    {
        /// <summary>
        /// Ctor. Instantiate new value of <see cref="SMQuadraticBezierSegment"/>.
        /// </summary>
        /// <param name="isSmooth">Indicates style of the segment</param>
        /// <param name="controlPoint">Control point of the quadratic segment.</param>
        /// <param name="endPoint">End point of the segment</param>
        public SMQuadraticBezierSegment(bool isSmooth, SMPoint controlPoint, SMPoint endPoint)
        {
            IsSmooth = isSmooth;
            ControlPoint = controlPoint;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Gets or sets style of curve in the geometry.
        /// </summary>
        public bool IsSmooth { get; set; }

        /// <summary>
        /// Gets or sets control-point of the quadratic geometry.
        /// </summary>
        public SMPoint ControlPoint { get; set; }

        /// <summary>
        /// Gets or sets end-point of the segment.
        /// </summary>
        public SMPoint EndPoint { get; set; }

        /// <summary>
        /// Serialize segment black to given string-builder.
        /// </summary>
        /// <param name="builder"></param>
        public override void WriteTo(StringBuilder builder)
        {
            // The control point is written for both "T" and "Q", so the smooth form still carries
            // two points.
            builder.Append(IsSmooth ? "T " : "Q ")
                .AppendPoint(ControlPoint).Append(' ').AppendPoint(EndPoint);
        }

        /// <summary>
        /// Method which returns new instance of the segment with parameters scaled by <see cref="scaleX"/> and <see cref="scaleY"/>.
        /// </summary>
        /// <param name="scaleX">scale parameter in horizontal direction</param>
        /// <param name="scaleY">scale parameter in vertical direction</param>
        /// <returns>New segment an instance of the <see cref="SMPathSegment"/>.</returns>
        public override SMPathSegment Scale(float scaleX, float scaleY)
        {
            return new SMQuadraticBezierSegment(IsSmooth,
                new SMPoint(ControlPoint.X * scaleX, ControlPoint.Y * scaleY),
                new SMPoint(EndPoint.X * scaleX, EndPoint.Y * scaleY)
                );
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
            return new SMQuadraticBezierSegment(IsSmooth,
                ModelGeometryHelpers.Mirror(ControlPoint, horizontalFlip, verticalFlip, origin),
                ModelGeometryHelpers.Mirror(EndPoint, horizontalFlip, verticalFlip, origin)
                );
        }

        /// <summary>
        /// Compare with object from argument deeply
        /// </summary>
        /// <param name="other">given comparing subject</param>
        /// <returns>boolean which means the result of deep-comparison</returns>
        public override bool DeepEquals(object other)
        {
            if(other.GetType() != typeof(SMQuadraticBezierSegment))
                return false;

            var castedOther = (SMQuadraticBezierSegment) other;
            return IsSmooth.Equals(castedOther.IsSmooth) 
                && ControlPoint.Equals(castedOther.ControlPoint) 
                && EndPoint.Equals(castedOther.EndPoint);
        }
    }

    /// <summary>
    /// Defines a <see cref="SMPathSegment"/> for an Elliptical Arc segment.
    /// </summary>
    public class SMEllipticalArcSegment : SMPathSegment
    {
        /// <summary>
        /// Ctor. Instantiate new value of <see cref="SMEllipticalArcSegment"/>
        /// </summary>
        /// <param name="size">Size of an arc</param>
        /// <param name="rotationAngle">Setting up of the rotating angle</param>
        /// <param name="isLarge">flag defines isLarge style of the arc</param>
        /// <param name="isClockwise">flag define clockwise style of the arc</param>
        /// <param name="endPoint">End point of the segment</param>
        public SMEllipticalArcSegment(SMPoint size, float rotationAngle, bool isLarge, bool isClockwise, SMPoint endPoint)
        {
            Size = size;
            RotationAngle = rotationAngle;
            IsLarge = isLarge;
            IsClockwise = isClockwise;
            EndPoint = endPoint;
        }

        /// <summary>
        /// Gets or sets the size of an arc.
        /// </summary>
        public SMPoint Size { get; set; }

        /// <summary>
        /// Gets or sets the rotating angle of the segment.
        /// </summary>
        public float RotationAngle { get; set; }

        /// <summary>
        /// Gets or sets flag to indicate isLarge style of geometry.
        /// </summary>
        public bool IsLarge { get; set; }

        /// <summary>
        /// Gets or sets flag to indicate isClockwise style of geometry.
        /// </summary>
        public bool IsClockwise { get; set; }

        /// <summary>
        /// Gets or sets end-point of the segment.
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
            // Radii are scaled with the axes; the rotation angle and flags stay as they are.
            return new SMEllipticalArcSegment(
                new SMPoint(Size.X * scaleX, Size.Y * scaleY),
                RotationAngle, 
                IsLarge, 
                IsClockwise, 
                new SMPoint(EndPoint.X * scaleX, EndPoint.Y * scaleY)
                );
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
            // Size holds radii, not a position, so it is kept as is. The sweep flag is reversed
            // when exactly one axis is flipped.
            return new SMEllipticalArcSegment(
                Size,
                RotationAngle, 
                IsLarge, 
                IsClockwise ^ (horizontalFlip != verticalFlip), 
                ModelGeometryHelpers.Mirror(EndPoint, horizontalFlip, verticalFlip, origin));
        }

        /// <summary>
        /// Serialize segment black to given string-builder.
        /// </summary>
        /// <param name="builder"></param>
        public override void WriteTo(StringBuilder builder)
        {
            builder.Append("A ");
            builder.AppendPoint(Size).Append(' ').AppendFloat(RotationAngle).Append(' ');
            builder.Append(IsLarge ? '1' : '0').Append(' ');
            // The sweep flag is written inverted: clockwise gives '0' and counterclockwise gives
            // '1'.
            builder.Append(IsClockwise ? '0' : '1').Append(' ');
            builder.AppendPoint(EndPoint);
        }

        /// <summary>
        /// Compare with object from argument deeply
        /// </summary>
        /// <param name="other">given comparing subject</param>
        /// <returns>boolean which means the result of deep-comparison</returns>
        public override bool DeepEquals(object other)
        {
            if (other.GetType() != typeof(SMEllipticalArcSegment))
                return false;

            var castedOther = (SMEllipticalArcSegment)other;
            return Size.Equals(castedOther.Size) 
                && RotationAngle.Equals(castedOther.RotationAngle)
                && IsLarge.Equals(castedOther.IsLarge)
                && IsClockwise.Equals(castedOther.IsClockwise)
                && EndPoint.Equals(castedOther.EndPoint);
        }
    }
}
