using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{    
    // Describes a non-overlapping curve.
    [Serializable]
    public sealed class ClassifiedCurve
    {   
        // default constructor
        public ClassifiedCurve()
            : this(0.0, 0.0)
        {
        }

        // constructor
        public ClassifiedCurve(double length, double lengthReal)
            : this(length, lengthReal, 0.0, 0.0)
        {
        }

        // constructor
        public ClassifiedCurve(double length, double lengthReal, double maxCurvature, double maxCurvatureReal)
            : this(length, lengthReal, maxCurvature, maxCurvatureReal, 0)
        {
        }

        // constructor
        public ClassifiedCurve(double length, double lengthReal, double maxCurvature, double maxCurvatureReal,
            uint label) : this(length, lengthReal, maxCurvature, maxCurvatureReal, label, 
            new Collection<PointContour>())
        {
        }

        // constructor
        public ClassifiedCurve(double length, double lengthReal, double maxCurvature, double maxCurvatureReal,
            uint label, Collection<PointContour> curvePoints)
        {
            // The collection is stored as given, not copied, so later changes the caller makes to
            // it show through CurvePoints. This constructor does not check for null, unlike the
            // internal setter.
            _length = length;
            _lengthReal = lengthReal;
            _maxCurvature = maxCurvature;
            _maxCurvatureReal = maxCurvatureReal;
            _label = label;            
            _curvePoints = curvePoints;
        }

        // Gets or sets the length of the curve in pixels. The returned units are pixels.
        public double Length
        {
            get
            {
                return _length;
            }

            set
            {
                _length = value;
            }
        }

        // Gets or sets the length of the curve in real-world coordinates. The returned units can be arbitrary, but typically are real-world units such as inches. 
        public double LengthReal
        {
            get
            {
                return _lengthReal;
            }

            set
            {
                _lengthReal = value;
            }
        }

        /// <summary>
        ///  Gets or sets the maximum curvature of the curve in units of :math:`1/pixels`. 
        ///  This value must be greater than or equal to 0. Larger values indicate increased curvature.
        /// </summary>
        public double MaxCurvature
        {
            get
            {
                return _maxCurvature;
            }

            set
            {
                _maxCurvature = value;
            }
        }

        /// <summary>Gets or sets the maximum curvature of the curve in real-world units of :math:`1/inches`.</summary>
        /// <remarks>
        /// The property value must be nonnegative. Larger values indicate an increased curvature in real world coordinates.
        /// <para> </para>
        /// The returned units can be arbitrary, but typically are real-world units such as inches. 
        /// </remarks>
        public double MaxCurvatureReal
        {
            get
            {
                return _maxCurvatureReal;
            }

            set
            {
                _maxCurvatureReal = value;
            }
        }

        /// <summary>Gets or sets the geometric object label.</summary>
        public uint Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
            }
        }

        /// <summary>
        /// Gets curve points detected.
        /// </summary>
        public Collection<PointContour> CurvePoints
        {
            get
            {
                return _curvePoints;
            }

            internal set
            {
                // Only this setter rejects null. A null passed through the constructor is stored
                // as given.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _curvePoints = value;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ClassifiedCurve"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ClassifiedCurve to test.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="ClassifiedCurve"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ClassifiedCurve other)
        {
            // Doubles are compared with ==, so NaN never equals itself and an instance holding NaN
            // is not equal to its own copy. CurvePoints uses Collection's reference equality, so
            // two curves with identical points in separate collections are unequal.
            return other != null &&
                    _length == other._length &&
                    _lengthReal == other._lengthReal &&
                    _maxCurvature == other._maxCurvature &&
                    _maxCurvatureReal == other._maxCurvatureReal &&
                    _label == other._label &&
                    object.Equals(_curvePoints, other._curvePoints);
        }

        /// <summary>
        /// Tests if the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// <c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // An exact type check rather than "is"; the class is sealed, so this only rejects
            // other types.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ClassifiedCurve value = (ClassifiedCurve)obj;

            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // XOR of the field hashes. Because the collection hash is by reference, a curve's hash
            // stays the same when points are added, matching Equals. Changing any of the public
            // setters changes the hash, so do not mutate an instance while it is a key in a hash
            // table.
            return _length.GetHashCode() ^ _lengthReal.GetHashCode() ^ _maxCurvature.GetHashCode() ^ 
                    _maxCurvatureReal.GetHashCode() ^ _label.GetHashCode() ^
                    (_curvePoints != null ? _curvePoints.GetHashCode() : 0);
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains the ClassifiedCurve.</returns>
        public override string ToString()
        {
            // The collection is appended through its default ToString, which prints the type name,
            // not the points.
            return "ClassifiedCurve: Length =" + _length + ", Length Real =" + _lengthReal + ", MaxCurvature=" +
                _maxCurvature + ", MaxcurvatureReal=" + _maxCurvatureReal + ", Label=" + _label.ToString() +
                ", CurvePoints=" + _curvePoints;
        }

        private double _length ;
        private double _lengthReal;
        private double _maxCurvature;
        private double _maxCurvatureReal;
        private uint _label;                       
        private Collection<PointContour> _curvePoints;
    }
}
