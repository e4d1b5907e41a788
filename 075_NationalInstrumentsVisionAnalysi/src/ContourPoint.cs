using System;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the distance, curvature, and linear displacement of a x- and y-coordinate along a
    /// <see cref="PointContour"/> boundary of an <see cref="Roi"/> between the start point and
    /// current point.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="Analysis.ImageMeasurements.ExtractAllContourPixels(Image, Roi)"/>
    /// method to extract contour pixels from an <see cref="Image"/>.
    /// </remarks>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractAllContourPixels(Image{byte}, Roi)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractAllContourPixels(Image{int}, Roi)"/>
    /// <seealso cref="Analysis.ImageMeasurements.ExtractAllContourPixels(Image{double}, Roi)"/>
    /// <since>8.6.1</since>
    [Serializable]
    public sealed class ContourPoint : IEquatable<ContourPoint>
    {
        PointContour _point;
        double _curvature;
        double _xDisplacement;
        double _yDisplacement;

        /// <summary>
        /// Initializes a new instance of the <see cref="ContourPoint"/>.
        /// </summary>
        public ContourPoint()
        {
            _point = new PointContour();
        }

        #region Public Properties

        /// <include file='Analysis/ContourPoint.cs' path='ApiDocs/Analysis/ContourPoint[@name="YDisplacementProperty"]/*' />
        public double YDisplacement
        {
            get { return _yDisplacement; }
            set { _yDisplacement = value; }
        }

        /// <include file='Analysis/ContourPoint.cs' path='ApiDocs/Analysis/ContourPoint[@name="XDisplacementProperty"]/*' />
        public double XDisplacement
        {
            get { return _xDisplacement; }
            set { _xDisplacement = value; }
        }

        /// <include file='Analysis/ContourPoint.cs' path='ApiDocs/Analysis/ContourPoint[@name="CurvatureProperty"]/*' />
        public double Curvature
        {
            get { return _curvature; }
            set { _curvature = value; }
        }

        /// <include file='Analysis/ContourPoint.cs' path='ApiDocs/Analysis/ContourPoint[@name="PointProperty"]/*' />
        public PointContour Point
        {
            get { return _point; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _point = value;
            }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of ContourPoint) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(ContourPoint other)
        {
            return other != null &&
                object.Equals(_point, other._point) &&
                _curvature == other._curvature &&
                _xDisplacement == other._xDisplacement &&
                _yDisplacement == other._yDisplacement;
        }
        #endregion


        #region Override Object Members

        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with the current <see cref="object"/>.</param>
        /// <returns>Returns <see langword="true"/> if the specified <see cref="object"/> is equal to the current <see cref="object"/>; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj.GetType() != GetType())
                return false;

            ContourPoint that = (ContourPoint)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _point.GetHashCode() ^
                _curvature.GetHashCode() ^
                _xDisplacement.GetHashCode() ^
                _yDisplacement.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "ContourPoint: Point=" + _point.ToString() + ", Curvature=" +
                _curvature.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
