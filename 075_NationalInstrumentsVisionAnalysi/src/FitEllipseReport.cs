using System;
using System.Collections.ObjectModel;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the result of fitting an ellipse to one or more <see cref="PointContour"/> objects
    /// or the result of fitting an ellipse to one or more <see cref="Roi.Contours"/> of a
    /// <see cref="Roi"/> object outline.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="Analysis.Toolkit.FitEllipse(Roi, FitEllipseOptions)"/> method to fit an ellipse to an <see cref="Roi"/>, and use the <see cref="Analysis.Toolkit.FitEllipse(Collection{PointContour}, FitEllipseOptions)"/> method to fit an ellipse to a collection of points.
    /// </remarks>
    /// <seealso cref="Analysis.Toolkit.FitEllipse(Roi, FitEllipseOptions)"/>
    /// <seealso cref="Analysis.Toolkit.FitEllipse(Collection{PointContour}, FitEllipseOptions)"/>
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class FitEllipseReport : IEquatable<FitEllipseReport>
    {
        private PointContour _center;
        private LineContour _majorAxis;
        private LineContour _minorAxis;
        private double _area;
        private double _perimeter;
        private double _error;
        private bool _valid;
        private Collection<PointContour> _pointsUsed;

        /// <summary>
        /// Initializes a new instance of the <see cref="FitEllipseReport"/> class.
        /// </summary>
        public FitEllipseReport()
        {
            _center = new PointContour();
            _majorAxis = new LineContour();
            _minorAxis = new LineContour();
            _pointsUsed = new Collection<PointContour>();
        }

        #region Public Properties


        /// <include file='Analysis/FitEllipse.cs' path='ApiDocs/Analysis/FitEllipseReport[@name="PointsUsed"]/*' />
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

        /// <include file='Analysis/FitEllipse.cs' path='ApiDocs/Analysis/FitEllipseReport[@name="Valid"]/*' />
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <include file='Analysis/FitEllipse.cs' path='ApiDocs/Analysis/FitEllipseReport[@name="Error"]/*' />
        public double Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <include file='Analysis/FitEllipse.cs' path='ApiDocs/Analysis/FitEllipseReport[@name="Perimeter"]/*' />
        public double Perimeter
        {
            get { return _perimeter; }
            set { _perimeter = value; }
        }

        /// <include file='Analysis/FitEllipse.cs' path='ApiDocs/Analysis/FitEllipseReport[@name="Area"]/*' />
        public double Area
        {
            get { return _area; }
            set { _area = value; }
        }

        /// <include file='Analysis/FitEllipse.cs' path='ApiDocs/Analysis/FitEllipseReport[@name="MinorAxis"]/*' />
        public LineContour MinorAxis
        {
            get { return _minorAxis; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _minorAxis = value;
            }
        }

        /// <include file='Analysis/FitEllipse.cs' path='ApiDocs/Analysis/FitEllipseReport[@name="MajorAxis"]/*' />
        public LineContour MajorAxis
        {
            get { return _majorAxis; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _majorAxis = value;
            }
        }

        /// <include file='Analysis/FitEllipse.cs' path='ApiDocs/Analysis/FitEllipseReport[@name="Center"]/*' />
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

        #region Implement IEquatable(Of FitEllipseReport) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(FitEllipseReport other)
        {
            return other != null &&
                object.Equals(_center, other._center) &&
                _area == other._area &&
                _perimeter == other._perimeter &&
                _error == other._error &&
                _valid == other._valid &&
                Vision.Internal.Utilities.CollectionsEqual(_pointsUsed, other._pointsUsed) &&
                object.Equals(_majorAxis, other._majorAxis) &&
                object.Equals(_minorAxis, other._minorAxis);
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

            FitEllipseReport that = (FitEllipseReport)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _center.GetHashCode() ^
                _area.GetHashCode() ^
                _perimeter.GetHashCode() ^
                _error.GetHashCode() ^
                _valid.GetHashCode() ^
                _pointsUsed.Count.GetHashCode() ^
                _majorAxis.GetHashCode() ^
                _minorAxis.GetHashCode();
        }

        /// <summary>
        /// Creates and returns the <see langword="string"/> representation of the current <see cref="object"/> instance.
        /// </summary>
        /// <returns>The <see langword="string"/> representation of the object instance.</returns>
        public override string ToString()
        {
            return "FitEllipseReport: Center=" + _center.ToString() +
                ", MajorAxis=" + _majorAxis.ToString() +
                ", MinorAxis=" + _minorAxis.ToString();
        }
        #endregion
    }
}
