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
    public class SMRadialGradientBrush : SMBrush, ISMGradientBrush, ICloneable
    {
        #region constructor

        /// <summary>
        /// Creates a radial gradient from a set of gradient stops, maintaining default states for gradient origin, radius x, center, and radius y
        /// </summary>
        /// <param name="gradientStops">The GradientStop to in the Gradient</param>
        public SMRadialGradientBrush(IEnumerable<SMGradientStop> gradientStops)
            : this(gradientStops, new SMPoint(0.5f, 0.5f), new SMPoint(0.5f, 0.5f), 0.5f, 0.5f)
        {
        }

        /// <summary>
        /// Creates a radial gradient from a start and end SMColor, and maintains default states for gradient origin, radius x, center, and radius y
        /// </summary>
        /// <param name="startColor">The start color</param>
        /// <param name="endColor">The end color</param>
        public SMRadialGradientBrush(SMColor startColor, SMColor endColor)
            : this(startColor, endColor, new SMPoint(0.5f, 0.5f), new SMPoint(0.5f, 0.5f), 0.5f, 0.5f)
        {
        }

        /// <summary>
        /// Creates a new RadialGradient based on the source brush with the attributes passed in
        /// as parameters.
        /// </summary>
        /// <param name="gradientStops">The GradientStops for this RaidalGradient in their original order</param>
        /// <param name="center">x and y percentages from center</param>
        /// <param name="gradientOrigin">x and y percentages from gradient origin</param>
        /// <param name="radiusX">The radius of this radialGradient in x</param>
        /// <param name="radiusY">The radius of this radialGradient in y</param>
        public SMRadialGradientBrush(IEnumerable<SMGradientStop> gradientStops, SMPoint center, SMPoint gradientOrigin, float radiusX, float radiusY)
        {
            // Copied and wrapped read-only so neither the caller's sequence nor users of
            // GradientStops can change the stops.
            _gradientStops = new List<SMGradientStop>(gradientStops).AsReadOnly();
            _center = center;
            _gradientOrigin = gradientOrigin;
            _radiusX = radiusX;
            _radiusY = radiusY;
        }

        /// <summary>
        /// Creates a new RadialGradient based on a start color, an end color, and the passed attributes.
        /// </summary>
        /// <param name="startColor">The start color for this RadialGradient</param>
        /// <param name="endColor">The end color for this RadialGradient</param>
        /// <param name="center">x and y percentages from the center</param>
        /// <param name="gradientOrigin">x and y percentages from gradient origin</param>
        /// <param name="radiusX">The radius of this radialGradient in x</param>
        /// <param name="radiusY">The radius of this radialGradient in y</param>
        public SMRadialGradientBrush(SMColor startColor, SMColor endColor, SMPoint center, SMPoint gradientOrigin, float radiusX, float radiusY)
        {
            List<SMGradientStop> tempGradientStops = new List<SMGradientStop>();
            // A two-colour gradient always runs from offset 0 to offset 1.
            tempGradientStops.Add(new SMGradientStop(startColor, 0.0));
            tempGradientStops.Add(new SMGradientStop(endColor, 1.0));
            _gradientStops = tempGradientStops.AsReadOnly();
            _center = center;
            _gradientOrigin = gradientOrigin;
            _radiusX = radiusX;
            _radiusY = radiusY;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The x and y percentages from the center of the ellipse that describes the boundary 
        /// of the fill-producing brush.
        /// </summary>
        public SMPoint Center { get { return _center; } }

        /// <summary>
        /// The x and y percentages from the gradient origin that defines the starting values
        /// for these gradient offset values
        /// </summary>
        public SMPoint GradientOrigin { get { return _gradientOrigin; } }

        /// <summary>
        /// The x-axis of the Radial gradient
        /// </summary>
        public float RadiusX { get { return _radiusX; } }

        /// <summary>
        /// The y-axis of the Radial gradient
        /// </summary>
        public float RadiusY { get { return _radiusY; } }

        /// <summary>
        /// Gets the gradient stops.
        /// </summary>
        public IList<SMGradientStop> GradientStops { get { return _gradientStops; } }
        #endregion

        #region Operations

        /// <summary>
        /// SetCenter
        /// </summary>
        /// <param name="center">Center</param>
        /// <returns>SMRadialGradientBrush</returns>
        public SMRadialGradientBrush SetCenter(SMPoint center)
        {
            // Each setter returns a new brush and leaves this one unchanged, keeping instances
            // immutable.
            return new SMRadialGradientBrush(_gradientStops, center, _gradientOrigin, _radiusX, _radiusY);
        }

        /// <summary>
        /// SetGradientOrigin
        /// </summary>
        /// <param name="gradientOrigin">GradientOrigin</param>
        /// <returns>SMRadialGradientBrush</returns>
        public SMRadialGradientBrush SetGradientOrigin(SMPoint gradientOrigin)
        {
            return new SMRadialGradientBrush(_gradientStops, _center, gradientOrigin, _radiusX, _radiusY);
        }

        /// <summary>
        /// SetRadiusX
        /// </summary>
        /// <param name="radiusX">RadiusX</param>
        /// <returns>SMRadialGradientBrush</returns>
        public SMRadialGradientBrush SetRadiusX(float radiusX)
        {
            return new SMRadialGradientBrush(_gradientStops, _center, _gradientOrigin, radiusX, _radiusY);
        }

        /// <summary>
        /// SetRadiusY
        /// </summary>
        /// <param name="radiusY">RadiusY</param>
        /// <returns>SMRadialGradientBrush</returns>
        public SMRadialGradientBrush SetRadiusY(float radiusY)
        {
            return new SMRadialGradientBrush(_gradientStops, _center, _gradientOrigin, _radiusX, radiusY);
        }

        ISMGradientBrush ISMGradientBrush.SetGradientStops(IEnumerable<SMGradientStop> stops)
        {
            return SetGradientStops(stops);
        }

        /// <summary>
        /// SetGradientStops
        /// </summary>
        /// <param name="stops">stops</param>
        /// <returns>SMRadialGradientBrush</returns>
        public SMRadialGradientBrush SetGradientStops(IEnumerable<SMGradientStop> stops)
        {
            return new SMRadialGradientBrush(stops, _center, _gradientOrigin, _radiusX, _radiusY);
        }
        #endregion

        #region Public Members

        /// <summary>
        /// Deeply compare to another Brush object for equality.
        /// </summary>
        /// <remarks>
        /// Returns true if 
        /// 1. The other object is not null and is an SMRadialGradientBrush object.
        /// 2. Two brushes both have the same Center, GradientOrigin, RadiusX and RadiusY
        /// 3. Two brushes both have the same length of GradientStops and all the corresponding pair of gradient stops are equal
        /// Otherwise, return false
        /// </remarks>
        /// <param name="obj">The other object to compare.</param>
        /// <returns>True if the other object deep equal to this SMRadialGradientBrush object.</returns>
        public override bool Equals(object obj)
        {
            SMRadialGradientBrush other = obj as SMRadialGradientBrush;
            if (other != null)
            {
                // Radii compare with float Equals, where NaN equals NaN, unlike the == operator.
                if (other.Center.Equals(this.Center)
                && other.GradientOrigin.Equals(this.GradientOrigin)
                && other.RadiusX.Equals(this.RadiusX)
                && other.RadiusY.Equals(this.RadiusY))
                {
                    // Stops must match in count, order, colour and offset.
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
            // Combines the same fields Equals uses, so equal brushes produce equal hashes.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                 HashCodeHelper.CombineHashCodes(
                 HashCodeHelper.CombineHashCodes(this.Center.GetHashCode(), this.GradientOrigin.GetHashCode()), 
                 this.RadiusX.GetHashCode()), this.RadiusY.GetHashCode()),
                this.GradientStops);
        }

        /// <summary>
        /// Value comparison of structures.
        /// </summary>
        /// <param name="left">Left side of equality.</param>
        /// <param name="right">Right side of equality.</param>
        /// <returns>Whether or not object are equal.</returns>
        public static bool operator ==(SMRadialGradientBrush left, SMRadialGradientBrush right)
        {
            // Casts to object so the null checks do not call this operator again.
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
        public static bool operator !=(SMRadialGradientBrush left, SMRadialGradientBrush right)
        {
            return !(left == right);
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clone this SMRadialGradientBrush
        /// </summary>
        /// <returns>A cloned SMRadialGradientBrush</returns>
        public virtual object Clone()
        {
            return new SMRadialGradientBrush(_gradientStops, _center, _gradientOrigin, _radiusX, _radiusY);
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
                // A new platform brush is made on every get; changes made to it are not seen here.
                return ConvertToGradientBrush();
            }
        }

        private System.Windows.Media.RadialGradientBrush ConvertToGradientBrush()
        {
            List<SWM.GradientStop> gradientStops = new List<SWM.GradientStop>();
            foreach (SMGradientStop gradientStop in _gradientStops)
            {
                SMColor color = gradientStop.Color;
                SWM.Color platformColor = SWM.Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
                gradientStops.Add(new SWM.GradientStop(platformColor, gradientStop.Offset));
            }

            // Properties are set after construction because this constructor takes only the stops.
            SWM.RadialGradientBrush radialGradientBrush = new SWM.RadialGradientBrush(new SWM.GradientStopCollection(gradientStops));
            radialGradientBrush.Center = new System.Windows.Point(Center.X, Center.Y);
            radialGradientBrush.RadiusX = RadiusX;
            radialGradientBrush.RadiusY = RadiusY;
            radialGradientBrush.GradientOrigin = new System.Windows.Point(GradientOrigin.X, GradientOrigin.Y);
            return radialGradientBrush;
        }

        #endregion

        #region Private Fields

        private readonly SMPoint _center;
        private readonly SMPoint _gradientOrigin;
        private readonly float _radiusX;
        private readonly float _radiusY;
        private readonly IList<SMGradientStop> _gradientStops;
        #endregion
    }
}
