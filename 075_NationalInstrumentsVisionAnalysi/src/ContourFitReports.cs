using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// This class represents a report for the ContourFitLine function.
    /// </summary>
    [Serializable]
    public sealed class ContourFitLineReport
    {
        //private variables.
        LineContour _lineSegment;
        LineEquation _equation;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ContourFitLineReport()
            : this(new LineContour(), new LineEquation())
        {
        }
        
        /// <summary>
        /// Constructor for a ContourFitLineReport.
        /// </summary>
        /// <param name="lineSegment">
        /// A pair of <see cref="Point"/>s that defines the best fit straight line
        /// segment.
        /// </param>
        /// <param name="equation">
        /// The equation of the best fit straight line segment in the form of 
        /// ax+by+c=0 and its normal is lies between -pi and +pi. For more 
        /// information on how normal is defined vertical lines see the 
        /// Coordinate Systems topic in the Vision Concepts Manual.
        /// </param>
        public ContourFitLineReport(LineContour lineSegment, LineEquation equation)
        {
            // Both values are stored as given. The default constructor supplies a fresh
            // LineContour and LineEquation.
            _lineSegment = lineSegment;
            _equation = equation;
        }

        /// <summary>
        /// Gets or sets the LineSegment.
        /// </summary>
        /// <value>
        /// A pair of <see cref="Point"/>s that defines the best fit straight line
        /// segment.
        /// </value>
        public LineContour lineSegment
        {
            get
            {
                return _lineSegment;
            }
            set
            {
                _lineSegment = value;
            }
        }

        /// <summary>
        /// Gets or sets the equation of the best fit straight line segment in the
        /// form of ax+by+c=0 and its normal lies between -pi and +pi. For more 
        /// information on how normal is defined vertical lines see the 
        /// Coordinate Systems topic in the Vision Concepts Manual.
        /// </summary>
        /// <value>
        /// The equation of the best fit straight line segment.
        /// </value>
        public LineEquation equation
        {
            get
            {
                return _equation;
            }
            set
            {
                _equation = value;
            }
        }

        /// <summary>
        /// Tests whether the specified <see cref="ContourFitLineReport"/> is 
        /// equal to the current <b>ContourFitLineReport</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ContourFitLineReport</b> to compare with this 
        /// <b>ContourFitLineReport</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ContourFitLineReport</b> is equal to 
        /// the current <b>ContourFitLineReport</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ContourFitLineReport other)
        {
            // The equation is compared before the segment, and both must match. A null other
            // returns false without touching either.
            return other != null &&
                other.equation.Equals(_equation) &&
                other.lineSegment.Equals(_lineSegment);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="ContourFitLineReport"/> 
        /// and is equal to the current <b>ContourFitLineReport</b>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with the current 
        /// <see cref="System.Object"/>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object"/> is equal 
        /// to the current <see cref="System.Object"/>; otherwise, 
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Null is tested first because GetType on a null reference would throw.
            if (obj == null)
            {
                return false;
            }
            // Exact type match; the class is sealed, so this equals an is-test but keeps the
            // intent explicit.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Cannot fail after the type test above.
            ContourFitLineReport report = (ContourFitLineReport)obj;
            return Equals(report);
        }

        /// <summary>
        /// Returns the hash code for the <b>ContourFitLineReport</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ContourFitLineReport</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR is order-free, so the result does not depend on which field is listed first.
            return _equation.GetHashCode() ^
                _lineSegment.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>ContourFitLineReport</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ContourFitLineReport</b>.
        /// </returns>
        public override string ToString()
        {
            // Both parts print through their own ToString.
            return "ContourFitLineReport: " +
                " Equation : " + _equation.ToString() +
                " LineSegment : " + _lineSegment.ToString();
        }
    }

    /// <summary>
    /// This structure represents a partial circle composed of x-coordinate, 
    /// y-coordinate, radius, starting angle and ending angle.
    /// </summary>
    [Serializable]
    public sealed class PartialCircle
    {
        //private variables.
        PointContour _center;
        double _radius;
        double _startAngle;
        double _endAngle;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PartialCircle() : this(new PointContour(), 0, 0, 0)
        {
        }
        
        /// <summary>
        /// Constructor for a PartialCircle.
        /// </summary>
        /// <param name="center">
        /// The center coordinates.
        /// </param>
        /// <param name="radius">
        /// The circle radius.
        /// </param>
        /// <param name="startAngle">
        /// The starting angle.
        /// </param>
        /// <param name="endAngle">
        /// The ending angle.
        /// </param>
        public PartialCircle(PointContour center, double radius, double startAngle, double endAngle)
        {
            // All four values are stored without range checks, so any radius or pair of angles is
            // kept as given.
            _center = center;
            _radius = radius;
            // Per the property docs, both angles are in degrees.
            _startAngle = startAngle;
            _endAngle = endAngle;
        }

        /// <summary>
        /// Gets or sets the center coordinates.
        /// </summary>
        /// <value>
        /// The circle point center.
        /// </value>
        public PointContour Center
        {
            get
            {
                return _center;
            }
            set
            {
                _center = value;
            }
        }

        /// <summary>
        /// Gets or sets the circle radius.
        /// </summary>
        /// <value>
        /// The circle radius.
        /// </value>
        public double Radius
        {
            get
            {
                return _radius;
            }
            set
            {
                _radius = value;
            }
        }

        /// <summary>
        /// Gets or sets the starting angle.
        /// </summary>
        /// <value>
        /// The start angle of the returned circle in degrees.
        /// </value>
        public double StartAngle
        {
            get
            {
                return _startAngle;
            }
            set
            {
                _startAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the ending angle.
        /// </summary>
        /// <value>
        /// The end angle of the returned circle in degrees.
        /// </value>
        public double EndAngle
        {
            get
            {
                return _endAngle;
            }
            set
            {
                _endAngle = value;
            }
        }

        /// <summary>
        /// Tests whether the specified <see cref="PartialCircle"/> is 
        /// equal to the current <b>PartialCircle</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>PartialCircle</b> to compare with this <b>PartialCircle</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>PartialCircle</b> is equal to the 
        /// current <b>PartialCircle</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(PartialCircle other)
        {
            // double.Equals treats NaN as equal to NaN, unlike ==, so a circle holding NaN still
            // equals itself and can be found again as a hash key.
            return other != null && other.StartAngle.Equals(_startAngle) &&
                other.EndAngle.Equals(_endAngle) && other.Center.Equals(_center) &&
                other.Radius.Equals(_radius);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="PartialCircle"/> and is
        /// equal to the current <b>PartialCircle</b>. 
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with the current 
        /// <see cref="System.Object"/>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object"/> is equal 
        /// to the current <see cref="System.Object"/>; otherwise, 
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type match; sealed class, so only a PartialCircle passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Cannot fail after the type test above.
            PartialCircle pc = (PartialCircle)obj;
            return Equals(pc);
        }

        /// <summary>
        /// Returns the hash code for the <b>PartialCircle</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>PartialCircle</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // Fields are mixed by XOR, so equal start and end angles cancel each other. For
            // example, start 30 and end 30 contribute nothing, leaving the center and radius
            // hashes.
            return _center.GetHashCode() ^ 
                _radius.GetHashCode() ^
                _startAngle.GetHashCode() ^
                _endAngle.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>PartialCircle</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>PartialCircle</b>.
        /// </returns>
        public override string ToString()
        {
            // Concatenating a double uses its culture-sensitive ToString, so 1.5 can print as
            // "1,5" under some cultures.
            return "PartialCircle: " +
            		" Center : " + _center.ToString() +
                    " Radius : " + _radius +
                    " Start Angle : " + _startAngle +
                    " End Angle : " + _endAngle;
        }
    }


    /// <summary>
    /// This structure represents a partial ellipse composed of x-coordinate, 
    /// y-coordinate, major radius, minor radius, angle, start angle, and end angle.
    /// </summary>
    [Serializable]
    public sealed class PartialEllipse
    {
        //private variables.
        PointContour _center;
        double _angle;
        double _majorRadius;
        double _minorRadius;
        double _startAngle;
        double _endAngle;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PartialEllipse()
            : this(new PointContour(), 0, 0, 0, 0, 0)
        {
        }
        
        /// <summary>
        /// Constructor for a PartialEllipse.
        /// </summary>
        /// <param name="center">
        /// The center coordinates.
        /// </param>
        /// <param name="angle">
        /// The angle.
        /// </param>
        /// <param name="majorRadius">
        /// The major radius.
        /// </param>
        /// <param name="minorRadius">
        /// The minor radius.
        /// </param>
        /// <param name="startAngle">
        /// The starting angle.
        /// </param>
        /// <param name="endAngle">
        /// The ending angle.
        /// </param>
        public PartialEllipse(PointContour center, double angle, double majorRadius, 
                              double minorRadius, double startAngle, double endAngle)
        {
            // Values are stored without range checks. Per the property docs, Angle, StartAngle and
            // EndAngle are in degrees.
            _center = center;
            _angle = angle;
            _majorRadius = majorRadius;
            _minorRadius = minorRadius;
            _startAngle = startAngle;
            _endAngle = endAngle;
        }

        /// <summary>
        /// Gets or sets the center point.
        /// </summary>
        /// <value>
        /// The ellipse point center.
        /// </value>
        public PointContour Center
        {
            get
            {
                return _center;
            }
            set
            {
                _center = value;
            }
        }

        /// <summary>
        /// Gets or sets the angle of major axis of the returned ellipse in degrees.
        /// </summary>
        /// <value>
        /// The ellipse angle.
        /// </value>
        public double Angle
        {
            get
            {
                return _angle;
            }
            set
            {
                _angle = value;
            }
        }

        /// <summary>
        /// Gets or sets the half the length of the major axis measured from the 
        /// left focal point to the top or bottom co-vertex.
        /// </summary>
        /// <value>
        /// The major axis of the ellipse.
        /// </value>
        public double MajorRadius
        {
            get
            {
                return _majorRadius;
            }
            set
            {
                _majorRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the half the length of the minor axis.
        /// </summary>
        /// <value>
        /// The minor axis of the ellipse.
        /// </value>
        public double MinorRadius
        {
            get
            {
                return _minorRadius;
            }
            set
            {
                _minorRadius = value;
            }
        }

        /// <summary>
        /// Gets or sets the starting angle.
        /// </summary>
        /// <value>
        /// The start angle of the returned ellipse in degrees.
        /// </value>
        public double StartAngle
        {
            get
            {
                return _startAngle;
            }
            set
            {
                _startAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the ending angle.
        /// </summary>
        /// <value>
        /// The end angle of the returned ellipse in degrees.
        /// </value>
        public double EndAngle
        {
            get
            {
                return _endAngle;
            }
            set
            {
                _endAngle = value;
            }
        }
        
        /// <summary>
        /// Tests whether the specified <see cref="PartialEllipse"/> is 
        /// equal to the current <b>PartialEllipse</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>PartialEllipse</b> to compare with this <b>PartialEllipse</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>PartialEllipse</b> is equal to the 
        /// current <b>PartialEllipse</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(PartialEllipse other)
        {
            // All six fields must match. double.Equals makes NaN equal to NaN, so a NaN-bearing
            // ellipse still equals itself.
            return other != null && other.StartAngle.Equals(_startAngle) &&
                other.EndAngle.Equals(_endAngle) && other.Center.Equals(_center) &&
                other.Angle.Equals(_angle) && other.MajorRadius.Equals(_majorRadius) &&
                other.MinorRadius.Equals(_minorRadius);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="PartialEllipse"/> 
        /// and is equal to the current <b>PartialEllipse</b>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with the current 
        /// <see cref="System.Object"/>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object"/> is equal 
        /// to the current <see cref="System.Object"/>; otherwise, 
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type match; sealed class, so only a PartialEllipse passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Cannot fail after the type test above.
            PartialEllipse pe = (PartialEllipse)obj;
            return Equals(pe);
        }

        /// <summary>
        /// Returns the hash code for the <b>PartialEllipse</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>PartialEllipse</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR ignores which field a value sits in. MajorRadius 10 with MinorRadius 4 hashes
            // the same as 4 with 10, while Equals still tells them apart.
            return _center.GetHashCode() ^ 
                _angle.GetHashCode() ^
                _startAngle.GetHashCode() ^
                _endAngle.GetHashCode() ^
                _minorRadius.GetHashCode() ^
                _majorRadius.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>PartialEllipse</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>PartialEllipse</b>.
        /// </returns>
        public override string ToString()
        {
            // Doubles here format with the current culture, as in PartialCircle.
            return "PartialEllipse: " +
            		" Center : " + _center.ToString() +
                    " Angle : " + _angle +
                    " Major Radius : " + _majorRadius +
                    " Minor Radius : " + _minorRadius +
                    " Start Angle : " + _startAngle +
                    " End Angle : " + _endAngle;
        }
    }
    
    /// <summary>
    /// This class represents a report returned by the ContourFitSpline function.
    /// </summary>
    [Serializable]
    public sealed class ContourFitSplineReport
    {
        //private variables.
        Collection<PointContour> _points;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ContourFitSplineReport()
            : this(new Collection<PointContour>())
        {
        }
        
        /// <summary>
        /// Constructor for a ContourFitSplineReport.
        /// </summary>
        /// <param name="points">
        /// Returns an array of points that represent the ordered set of fitted 
        /// points.
        /// </param>
        public ContourFitSplineReport(Collection<PointContour> points)
        {
            // The caller's collection is kept, not copied. Only the internal setter rejects null.
            _points = points;
        }

        /// <summary>
        /// Gets or sets the points.
        /// </summary>
        /// <value>
        /// Returns an array of points that represent the ordered set of fitted points.
        /// </value>
        public Collection<PointContour> Points
        {
            get { return _points; }
            internal set
            {
                // Null is refused because Equals, GetHashCode and ToString call into this field.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _points = value;
            }
        }

        /// <summary>
        /// Tests whether the specified <see cref="ContourFitSplineReport"/> is 
        /// equal to the current <b>ContourFitSplineReport</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ContourFitSplineReport</b> to compare with this 
        /// <b>ContourFitSplineReport</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ContourFitSplineReport</b> is equal to 
        /// the current <b>ContourFitSplineReport</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ContourFitSplineReport other)
        {
            // The points are compared one by one, in order.
            return other != null && Vision.Internal.Utilities.CollectionsEqual(other.Points, _points);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="ContourFitSplineReport"/> 
        /// and is equal to the current <b>ContourFitSplineReport</b>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with the current 
        /// <see cref="System.Object"/>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object"/> is equal 
        /// to the current <see cref="System.Object"/>; otherwise, 
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type match; sealed class, so only this report type passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ContourFitSplineReport report = (ContourFitSplineReport)obj;
            return Equals(report);
        }

        /// <summary>
        /// Returns the hash code for the <b>ContourFitSplineReport</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ContourFitSplineReport</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // The hash is the number of points, so equal reports hash alike.
            return _points.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>ContourFitSplineReport</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ContourFitSplineReport</b>.
        /// </returns>
        public override string ToString()
        {
            // The collection prints through its own ToString.
            return "ContourFitSplineReport: " +
                " BestFit Points : " + _points.ToString();
        }
    }
    
    /// <summary>
    /// This class represents a report for the ContourFitPolynomial function.
    /// </summary>
    [Serializable]
    public sealed class ContourFitPolynomialReport
    {
        //private variables.
        Collection<PointContour> _points;
        Collection<double> _polynomialCoefficients;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ContourFitPolynomialReport()
            : this(new Collection<PointContour>(), 
            new Collection<double>())
        {
        }
        
        /// <summary>
        /// Constructor for a ContourFitPolynomialReport.
        /// </summary>
        /// <param name="points">
        /// Returns an array of points that represent the ordered set of fitted 
        /// points.
        /// </param>
        /// <param name="polynomialCoefficients">
        /// Returns an array of coefficients, [a, b, and c] that represent the
        /// best fit polynomial.
        /// </param>
        public ContourFitPolynomialReport(Collection<PointContour> points,
                Collection<double> polynomialCoefficients)
        {
            // Both collections are kept as given, not copied. Only the internal setters reject
            // null.
            _points = points;
            _polynomialCoefficients = polynomialCoefficients;
        }

        /// <summary>
        /// Gets or sets the points.
        /// </summary>
        /// <value>
        /// Returns an array of points that represent the ordered set of fitted points.
        /// </value>
        public Collection<PointContour> Points
        {
            get { return _points; }
            internal set
            {
                // Null is refused because Equals, GetHashCode and ToString call into this field.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _points = value;
            }
        }

        /// <summary>
        /// Gets or sets the PolynomialCoefficients.
        /// </summary>
        /// <value>
        /// Returns an array of coefficients, [a, b, and c] that represent the
        /// best fit polynomial.
        /// </value>
        public Collection<double> PolynomialCoefficients
        {
            get { return _polynomialCoefficients; }
            internal set
            {
                // Same null rule as Points, for the same reason.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _polynomialCoefficients = value;
            }
        }

        /// <summary>
        /// Tests whether the specified <see cref="ContourFitPolynomialReport"/> is 
        /// equal to the current <b>ContourFitPolynomialReport</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ContourFitPolynomialReport</b> to compare with this 
        /// <b>ContourFitPolynomialReport</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ContourFitPolynomialReport</b> is equal to 
        /// the current <b>ContourFitPolynomialReport</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ContourFitPolynomialReport other)
        {
            // Points are compared before coefficients, each one by one, in order.
            return other != null && 
                Vision.Internal.Utilities.CollectionsEqual(other.Points, _points) &&
                Vision.Internal.Utilities.CollectionsEqual(other.PolynomialCoefficients, _polynomialCoefficients);
        }

        /// <summary>
        /// Tests whether the specified object is a 
        /// <see cref="ContourFitPolynomialReport"/> and 
        /// is equal to the current <b>ContourFitPolynomialReport</b>.
        /// </summary>
        /// <param name="obj">
        /// The <see cref="System.Object"/> to compare with the current 
        /// <see cref="System.Object"/>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="System.Object"/> is equal 
        /// to the current <see cref="System.Object"/>; otherwise, 
        /// <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Exact type match; sealed class, so only this report type passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ContourFitPolynomialReport report = (ContourFitPolynomialReport)obj;
            return Equals(report);
        }

        /// <summary>
        /// Returns the hash code for the <b>ContourFitPolynomialReport</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ContourFitPolynomialReport</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the two collection counts; order of the terms does not matter.
            return _points.Count.GetHashCode() ^ 
                _polynomialCoefficients.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the 
        /// <b>ContourFitPolynomialReport</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ContourFitPolynomialReport</b>.
        /// </returns>
        public override string ToString()
        {
            // Both collections print through their own ToString.
            return "ContourFitSplineReport: " +
                " BestFit Points : " + _points.ToString() +
                " Polynomial Coefficients : " + 
                 _polynomialCoefficients.ToString();
        }
    }
}
