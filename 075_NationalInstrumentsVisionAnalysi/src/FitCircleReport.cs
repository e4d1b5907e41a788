using System;
using System.Collections.ObjectModel;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the result of fitting a circle to one or more <see cref="PointContour"/> objects
    /// or the result of fitting a circle to one or more <see cref="Roi.Contours"/> of a
    /// <see cref="Roi"/> object outline.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="Analysis.Toolkit.FitCircle(Roi, FitCircleOptions)"/> method to fit a circle to an <see cref="Roi"/>, and use the <see cref="Analysis.Toolkit.FitCircle(Collection{PointContour}, FitCircleOptions)"/> method to fit a circle to a collection of points.
    /// </remarks>
    /// <seealso cref="Analysis.Toolkit.FitCircle(Roi, FitCircleOptions)"/>
    /// <seealso cref="Analysis.Toolkit.FitCircle(Collection{PointContour}, FitCircleOptions)"/>
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class FitCircleReport : IEquatable<FitCircleReport>
    {
        private OvalContour _circle;
        private PointContour _center;
        private double _radius;
        private double _area;
        private double _perimeter;
        private double _error;
        private bool _valid;
        private Collection<PointContour> _pointsUsed;

        /// <summary>
        /// Initializes a new instance of the <see cref="FitCircleReport"/> class.
        /// </summary>
        public FitCircleReport()
        {
            _circle = new OvalContour();
            _center = new PointContour();
            _pointsUsed = new Collection<PointContour>();
        }


        #region Public Properties

        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleReport[@name="Circle"]/*' />
        public OvalContour Circle
        {
            get
            {
                return _circle;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _circle = value;
            }
        }

        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleReport[@name="PointsUsed"]/*' />
        public Collection<PointContour> PointsUsed
        {
            get { return _pointsUsed; }
            internal set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _pointsUsed = value;
            }
        }

        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleReport[@name="Valid"]/*' />
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleReport[@name="Error"]/*' />
        public double Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleReport[@name="Perimeter"]/*' />
        public double Perimeter
        {
            get { return _perimeter; }
            set { _perimeter = value; }
        }

        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleReport[@name="Area"]/*' />
        public double Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleReport[@name="Radius"]/*' />
        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <include file='Analysis/FitCircle.cs' path='ApiDocs/Analysis/FitCircleReport[@name="Center"]/*' />
        public PointContour Center
        {
            get { return _center; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _center = value;
            }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of FitCircleReport) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(FitCircleReport other)
        {
            return other != null &&
                object.Equals(_circle, other._circle) &&
                object.Equals(_center, other._center) &&
                _radius == other._radius &&
                _area == other._area &&
                _perimeter == other._perimeter &&
                _error == other._error &&
                _valid == other._valid &&
                Vision.Internal.Utilities.CollectionsEqual(_pointsUsed, other._pointsUsed);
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

            FitCircleReport that = (FitCircleReport)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _circle.GetHashCode() ^
                _center.GetHashCode() ^
                _radius.GetHashCode() ^
                _area.GetHashCode() ^
                _perimeter.GetHashCode() ^
                _error.GetHashCode() ^
                _valid.GetHashCode() ^
                _pointsUsed.Count.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "FitCircleReport: Center=" + _center.ToString() +
                ", Radius=" + _radius.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
        #endregion
    }
}
