using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    // Passes information about the disparity.
    [Serializable]
    public sealed class ClassifiedDisparity
    {       
        // default constructor
        public ClassifiedDisparity()
            : this(0.0, 0.0)
        {            
        }

        // constructor
        public ClassifiedDisparity(double length, double lengthReal)
            : this(length, lengthReal, 0.0, 0.0)
        {
        }

        // constructor
        public ClassifiedDisparity(double length, double lengthReal, double maxDistance, double maxDistanceReal)
            : this(length, lengthReal, maxDistance, maxDistanceReal, 0)
        {
        }

        // constructor
        public ClassifiedDisparity(double length, double lengthReal, double maxDistance, double maxDistanceReal,
            uint label) : this(length, lengthReal, maxDistance, maxDistanceReal, label, 
            new Collection<PointContour>(), new Collection<PointContour>())
        {
        }

        // constructor
        public ClassifiedDisparity(double length, double lengthReal, double maxDistance, double maxDistanceReal,
            uint label, Collection<PointContour> templateSubsectionPoints, 
            Collection<PointContour> targetSubsectionPoints)
        {
            // Both point collections are stored by reference and are not checked for null here,
            // although the internal setters reject null.
            _length = length;
            _lengthReal = lengthReal;
            _maxDistance = maxDistance;
            _maxDistanceReal = maxDistanceReal;
            _label = label;            
            _templateSubsectionPoints = templateSubsectionPoints;
            _targetSubsectionPoints = targetSubsectionPoints;
        }

        /// <summary>Gets or sets  the length of the contour classified.</summary>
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

        /// <summary>Gets or sets the length of the contour classified.</summary>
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

        /// <summary>Gets or sets the maximum disparity in pixels between the template and the target contours for any of the points on the target contour.</summary>
        public double MaximumDistance
        {
            get
            {
                return _maxDistance;
            }

            set
            {
                _maxDistance = value;
            }
        }

        /// <summary>Gets or sets the maximum disparity in real-world units between the template and the target contours for any of the points on the target contour.</summary>
        public double MaximumDistanceReal
        {
            get
            {
                return _maxDistanceReal;
            }

            set
            {
                _maxDistanceReal = value;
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

        /// <summary>Gets or sets template curve subsection points.</summary>
        public Collection<PointContour> TemplateSubsectionPoints
        {
            get
            {
                return _templateSubsectionPoints;
            }

            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _templateSubsectionPoints = value;
            }
        }

        /// <summary>Gets or sets target curve subsection points.</summary>
        public Collection<PointContour> TargetSubsectionPoints
        {
            get
            {
                return _targetSubsectionPoints;
            }

            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                _targetSubsectionPoints = value;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ClassifiedDisparity"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ClassifiedDisparity to test.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="ClassifiedDisparity"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(ClassifiedDisparity other)
        {
            // Lengths and distances are compared with ==, so NaN values make an instance unequal
            // to itself. Each subsection collection must be the same collection object, not just
            // hold the same points.
            return other != null &&
                    _length == other._length &&
                    _lengthReal == other._lengthReal &&
                    _maxDistance == other._maxDistance &&
                    _maxDistanceReal == other._maxDistanceReal &&
                    _label == other._label &&
                    object.Equals(_templateSubsectionPoints, other._templateSubsectionPoints) &&
                    object.Equals(_targetSubsectionPoints, other._targetSubsectionPoints);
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

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ClassifiedDisparity value = (ClassifiedDisparity)obj;

            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // XOR means swapping the template and target collections between two instances gives
            // the same hash; Equals still tells them apart.
            return _length.GetHashCode() ^ _lengthReal.GetHashCode() ^ _maxDistance.GetHashCode() ^ 
                    _maxDistanceReal.GetHashCode() ^ _label.GetHashCode() ^
                    (_templateSubsectionPoints != null ? _templateSubsectionPoints.GetHashCode() : 0) ^ 
                    (_targetSubsectionPoints != null ? _targetSubsectionPoints.GetHashCode() : 0);
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains all values of ClassifiedDisparity.</returns>
        public override string ToString()
        {
            // Collections print as their type name only.
            return "ClassifiedDisparity: Length=" + _length + ", LengthReal=" + _lengthReal + ", MaxDistance=" + 
                _maxDistance + ", MaxDistanceReal=" + _maxDistanceReal + ", Label=" + _label.ToString() + 
                ", TemplateSubsectionPoints=" + _templateSubsectionPoints + ", TargetSubsectionPoints=" + 
                _targetSubsectionPoints;
        }

        private double _length;
        private double _lengthReal;
        private double _maxDistance;
        private double _maxDistanceReal;
        private uint _label;        
        private Collection<PointContour> _templateSubsectionPoints;
        private Collection<PointContour> _targetSubsectionPoints;
    }
}
