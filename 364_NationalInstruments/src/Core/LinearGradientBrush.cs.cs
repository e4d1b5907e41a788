using System;
using System.Collections.Generic;
using System.Linq;
using SWM = System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A Brush should be immutable, which means once it is initialized, the client can't modify
    /// it. All of the Set methods don't actually set the properties, instead, they create a new
    /// Brush object based on the source Brush and return the target Brush to the client.
    /// </summary>
    public class SMLinearGradientBrush : SMBrush, ISMGradientBrush, ICloneable
    {
        /// <summary>
        /// Creates a new LinearGradientBrush with the given <see cref="SMGradientStop" />s, running
        /// from the point (0, 0) to the point (1, 1).
        /// </summary>
        /// <param name="stops">The gradient stops.</param>
        public SMLinearGradientBrush(IEnumerable<SMGradientStop> stops)
            : this(stops, new SMPoint(0, 0), new SMPoint(1, 1))
        {
        }

        /// <summary>
        /// Creates a new LinearGradientBrush with the given <see cref="SMGradientStop" />s and the direction
        /// of the gradient specified by the angle (defined by default in radians).
        /// </summary>
        /// <remarks>
        /// The default angle units are radians.
        /// </remarks>
        /// <param name="stops">The gradient stops.</param>
        /// <param name="angle">The angle of the gradient.</param>
        public SMLinearGradientBrush(IEnumerable<SMGradientStop> stops, double angle)
            : this(stops, new SMPoint(0, 0), new SMPoint((float)Math.Cos(angle), (float)Math.Sin(angle)))
        {
        }

        /// <summary>
        /// Creates a new LinearGradientBrush with a start and end <see cref="SMColor" /> and the direction
        /// of the gradient specified by the angle (defined by default in radians).
        /// </summary>
        /// <param name="startColor">The start color.</param>
        /// <param name="endColor">The end color.</param>
        /// <param name="angle">The angle.</param>
        public SMLinearGradientBrush(SMColor startColor, SMColor endColor, double angle)
            : this(startColor, endColor, new SMPoint(0, 0), new SMPoint((float)Math.Cos(angle), (float)Math.Sin(angle)))
        {
        }

        /// <summary>
        /// Creates a new LinearGradientBrush with a start and end <see cref="SMColor" />.
        /// </summary>
        /// <param name="startColor">The start color.</param>
        /// <param name="endColor">The end color.</param>
        /// <param name="startPoint">Defines the start (0%) of the gradient.</param>
        /// <param name="endPoint">Defines the end (100%) of the gradient.</param>
        public SMLinearGradientBrush(SMColor startColor, SMColor endColor, SMPoint startPoint, SMPoint endPoint)
        {
            // Like the other constructors this list is wrapped read-only, so GradientStops cannot
            // be changed through it.
            _stops = new List<SMGradientStop> { new SMGradientStop(startColor, 0), new SMGradientStop(endColor, 1) }.AsReadOnly();
            _start = startPoint;
            _end = endPoint;
        }

        #region constructor

        /// <summary>
        /// Creates a new LinearGradientBrush based on the source brush with the attributes passed in
        /// as parameters.
        /// </summary>
        /// <param name="stops">The gradient stops.</param>
        /// <param name="startPoint">Defines the start (0%) of the gradient.</param>
        /// <param name="endPoint">Defines the end (100%) of the gradient.</param>
        public SMLinearGradientBrush(IEnumerable<SMGradientStop> stops, SMPoint startPoint, SMPoint endPoint)
        {
            // Copies the caller's stops so later changes to the source sequence do not alter this
            // brush.
            _stops = new List<SMGradientStop>(stops).AsReadOnly();
            _start = startPoint;
            _end = endPoint;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The StartPoint of the gradient which is 0 percent defined point
        /// </summary>
        public SMPoint StartPoint { get { return _start; } }

        /// <summary>
        /// The EndPoint of the gradient which is 100 percent defined point
        /// </summary>
        public SMPoint EndPoint { get { return _end; } }

        /// <summary>
        /// Gets the gradient stops.
        /// </summary>
        public IList<SMGradientStop> GradientStops { get { return _stops; } }

        #endregion

        #region Operations

        /// <summary>
        /// SetStartPoint
        /// </summary>
        /// <param name="startPoint">startPoint</param>
        /// <returns>SMLinearGradientBrush</returns>
        public SMLinearGradientBrush SetStartPoint(SMPoint startPoint)
        {
            // The stop list is copied again by the constructor, so the new brush shares no list
            // with this one.
            return new SMLinearGradientBrush(_stops, startPoint, _end);
        }

        /// <summary>
        /// SetEndPoint
        /// </summary>
        /// <param name="endPoint">endPoint</param>
        /// <returns>SMLinearGradientBrush</returns>
        public SMLinearGradientBrush SetEndPoint(SMPoint endPoint)
        {
            return new SMLinearGradientBrush(_stops, _start, endPoint);
        }

        ISMGradientBrush ISMGradientBrush.SetGradientStops(IEnumerable<SMGradientStop> stops)
        {
            return SetGradientStops(stops);
        }

        /// <summary>
        /// SetGradientStops
        /// </summary>
        /// <param name="stops">stops</param>
        /// <returns>SMLinearGradientBrush</returns>
        public SMLinearGradientBrush SetGradientStops(IEnumerable<SMGradientStop> stops)
        {
            return new SMLinearGradientBrush(stops, _start, _end);
        }
        #endregion

        #region private members

        /// <summary>
        /// Deeply compare to another Brush object for equality.
        /// </summary>
        /// <remarks>
        /// Returns true if 
        /// 1. The other object is not null and is an SMLinearGradientBrush object.
        /// 2. Two brushes both have the same Start and End point
        /// 3. Two brushes both have the same length of GradientStops and all the corresponding pair of gradient stops are equal
        /// Otherwise, return false
        /// </remarks>
        /// <param name="obj">The other object to compare.</param>
        /// <returns>True if the other object deep equal to this SMLinearGradientBrush object.</returns>
        public override bool Equals(object obj)
        {
            SMLinearGradientBrush other =  obj as SMLinearGradientBrush;
            if (other != null)
            {
                if (other.StartPoint.Equals(this.StartPoint)
                && other.EndPoint.Equals(this.EndPoint))
                {
                    // Stop order matters; equal stops in a different order make the brushes
                    // unequal.
                    if (other.GradientStops.SequenceEqual(this.GradientStops))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the hashcode from the properties of this instance.
        /// </summary>
        /// <returns>returns the hashcode</returns>
        public override int GetHashCode()
        {
            // Hashes the same parts Equals compares, so equal brushes produce equal hashes.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(this.StartPoint.GetHashCode(), this.EndPoint.GetHashCode()),
                this.GradientStops);
        }

        /// <summary>
        /// Value comparison of structures.
        /// </summary>
        /// <param name="left">Left side of equality.</param>
        /// <param name="right">Right side of equality.</param>
        /// <returns>Whether or not object are equal.</returns>
        public static bool operator ==(SMLinearGradientBrush left, SMLinearGradientBrush right)
        {
            // Casts to object so the null checks do not recurse into this operator.
            if ((object)left != null && (object)right != null)
            {
                return left.Equals(right);
            }

            return ((object)left == null && (object)right == null);
        }

        /// <summary>
        /// Value comparison of structures.
        /// </summary>
        /// <param name="left">Left side of inequality.</param>
        /// <param name="right">Right side of inequality.</param>
        /// <returns>Whether or not object are like.</returns>
        public static bool operator !=(SMLinearGradientBrush left, SMLinearGradientBrush right)
        {
            return !(left == right);
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clone this SMLinearGradientBrush
        /// </summary>
        /// <returns>A clone of this SMLinearGradientBrush</returns>
        public virtual object Clone()
        {
            // A new instance with its own stop list; the points and stops are value types so
            // nothing mutable is shared.
            return new SMLinearGradientBrush(_stops, _start, _end);
        }

        #endregion

        #region SMBrush Members

        /// <inheritdoc />
        public override bool DeepEquals(object other)
        {
            return Equals(other);
        }

        /// <inheritdoc />
        public override SWM.Brush AsBrush
        {
            get
            {
                // Each get builds a fresh platform brush, so changes made to it never reach this
                // instance.
                return ConvertToLinearGradientBrush();
            }
        }

        private System.Windows.Media.LinearGradientBrush ConvertToLinearGradientBrush()
        {
            List<SWM.GradientStop> gradientStops = new List<SWM.GradientStop>();
            foreach (SMGradientStop gradientStop in _stops)
            {
                SMColor color = gradientStop.Color;
                SWM.Color platformColor = SWM.Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
                gradientStops.Add(new SWM.GradientStop(platformColor, gradientStop.Offset));
            }

            return new SWM.LinearGradientBrush(
                new SWM.GradientStopCollection(gradientStops),
                new System.Windows.Point(StartPoint.X, StartPoint.Y),
                new System.Windows.Point(EndPoint.X, EndPoint.Y));
        }

        #endregion

        #region Private Fields
        private readonly SMPoint _start;
        private readonly SMPoint _end;
        private readonly IList<SMGradientStop> _stops;
        #endregion
    }
}
