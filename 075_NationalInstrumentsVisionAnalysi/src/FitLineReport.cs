using System;
using System.Collections.ObjectModel;

#if WPF_SUPPORT
using System.Windows;
#endif

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents the result of fitting a line to one or more <see cref="PointContour"/> objects
    /// or the result of fitting a line to one or more <see cref="Roi.Contours"/> of a
    /// <see cref="Roi"/> object outline.
    /// </summary>
    /// <remarks>
    /// Use the <see cref="Analysis.Toolkit.FitLine(Roi, FitLineOptions)"/> method to fit a line to an <see cref="Roi"/>, and use the <see cref="Analysis.Toolkit.FitLine(Collection{PointContour}, FitLineOptions)"/> method to fit a line to a collection of points.
    /// </remarks>
    /// <seealso cref="Analysis.Toolkit.FitLine(Roi, FitLineOptions)"/>
    /// <seealso cref="Analysis.Toolkit.FitLine(Collection{PointContour}, FitLineOptions)"/>
    /// <since>8.3.8</since>
    [Serializable]
    public sealed class FitLineReport : IEquatable<FitLineReport>
    {
        private LineContour _lineSegment;
        private LineEquation _equation;
        private bool _valid;
        private double _error;
        private Collection<PointContour> _pointsUsed;

        /// <summary>
        /// Initializes a new instance of the <see cref="FitLineReport"/> class.
        /// </summary>
        public FitLineReport()
        {
            _lineSegment = new LineContour();
            _equation = new LineEquation();
            _pointsUsed = new Collection<PointContour>();
        }


        #region Public Properties

        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/FitLineReport[@name="PointsUsed"]/*' />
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

        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/FitLineReport[@name="Error"]/*' />
        public double Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/FitLineReport[@name="Valid"]/*' />
        public bool Valid
        {
            get { return _valid; }
            set { _valid = value; }
        }

        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/FitLineReport[@name="Equation"]/*' />
        public LineEquation Equation
        {
            get { return _equation; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _equation = value; 
            }
        }

        /// <include file='Analysis/FitLine.cs' path='ApiDocs/Analysis/FitLineReport[@name="LineSegment"]/*' />
        public LineContour LineSegment
        {
            get { return _lineSegment; }
            set 
            {
                if (value == null)
                    throw new ArgumentNullException("value");

                _lineSegment = value; 
            }
        }
        #endregion Public Properties

        #region Implement IEquatable(Of FitLineReport) support

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current object is equal to the other parameter; otherwise, False.
        /// </returns>
        public bool Equals(FitLineReport other)
        {
            return other != null &&
                object.Equals(_lineSegment, other._lineSegment) &&
                object.Equals(_equation, other._equation) &&
                _valid == other._valid &&
                _error == other._error &&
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

            FitLineReport that = (FitLineReport)obj;
            return Equals(that);
        }

        /// <summary>
        /// Calculates the hash code for the current <see cref="object"/>.
        /// </summary>
        /// <returns>The hash code of the object instance.</returns>
        public override int GetHashCode()
        {
            return _lineSegment.GetHashCode() ^
                _equation.GetHashCode() ^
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
            return "FitLineReport: LineSegment=" +
                _lineSegment.ToString() +
                ", Equation=" +
                _equation.ToString();
        }
        #endregion
    }
}
