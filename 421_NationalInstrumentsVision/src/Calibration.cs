// Written for the build: the coordinate-system and calibration descriptions that this assembly and the analysis
// assembly name and no part declares (only the members their callers use).
using System;
using System.Globalization;

namespace NationalInstruments.Vision
{
    /// <summary>A coordinate system: an origin, the angle of its x-axis (degrees) and the orientation of its axes.</summary>
    [Serializable]
    public sealed class CoordinateSystem
    {
        /// <summary>
        /// After construction this field is never null, because the constructor assigns through the
        /// Origin setter, which rejects null. Equals, GetHashCode and ToString rely on that when
        /// they call into it without a check.
        /// </summary>
        private PointContour _origin;
        private double _angle;
        private AxisOrientation _axisOrientation;

        /// <summary>
        /// The default system has the origin from PointContour's parameterless constructor, an
        /// angle of 0 degrees and Direct orientation.
        /// </summary>
        public CoordinateSystem()
            : this(new PointContour(), 0, AxisOrientation.Direct)
        {
        }

        public CoordinateSystem(PointContour origin, double angle, AxisOrientation axisOrientation)
        {
            Origin = origin;
            _angle = angle;
            _axisOrientation = axisOrientation;
        }

        public PointContour Origin
        {
            get { return _origin; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _origin = value;
            }
        }

        public double Angle { get { return _angle; } set { _angle = value; } }

        public AxisOrientation AxisOrientation { get { return _axisOrientation; } set { _axisOrientation = value; } }

        /// <summary>
        /// Equality compares all three fields by value, and the angle with exact ==, so angles of
        /// 45 and 45.0000001 make two systems unequal.
        /// </summary>
        public bool Equals(CoordinateSystem other)
        {
            return other != null && _origin.Equals(other._origin) && _angle == other._angle && _axisOrientation == other._axisOrientation;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CoordinateSystem);
        }

        public override int GetHashCode()
        {
            // Hashes the same three fields that Equals compares, so equal systems hash alike.
            // Every property is settable, so changing one after the object is stored in a
            // hash-based collection changes its hash.
            return _origin.GetHashCode() ^ _angle.GetHashCode() ^ _axisOrientation.GetHashCode();
        }

        public override string ToString()
        {
            // The angle is formatted with the current culture, so 1.5 prints as 1,5 under a
            // culture that uses a comma decimal separator.
            return "CoordinateSystem: Origin=" + _origin + ", Angle=" + _angle.ToString(CultureInfo.CurrentCulture) + ", AxisOrientation=" + _axisOrientation;
        }
    }

    /// <summary>The spacing of a calibration grid and its unit.</summary>
    [Serializable]
    public sealed class GridDescriptor
    {
        /// <summary>
        /// Both steps default to 1 and the unit to Undefined (0), which the parameterless
        /// constructor relies on.
        /// </summary>
        private double _xStep = 1;
        private double _yStep = 1;
        private CalibrationUnit _unit;

        public GridDescriptor()
        {
        }

        public GridDescriptor(double xStep, double yStep, CalibrationUnit unit)
        {
            _xStep = xStep;
            _yStep = yStep;
            _unit = unit;
        }

        public double XStep { get { return _xStep; } set { _xStep = value; } }
        public double YStep { get { return _yStep; } set { _yStep = value; } }
        public CalibrationUnit Unit { get { return _unit; } set { _unit = value; } }

        public bool Equals(GridDescriptor other)
        {
            // Steps are compared with exact ==, so 0.1 and a computed 0.1000000001 are unequal.
            // Any change to this comparison must be mirrored in GetHashCode.
            return other != null && _xStep == other._xStep && _yStep == other._yStep && _unit == other._unit;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GridDescriptor);
        }

        public override int GetHashCode()
        {
            return _xStep.GetHashCode() ^ _yStep.GetHashCode() ^ _unit.GetHashCode();
        }

        public override string ToString()
        {
            return "GridDescriptor: XStep=" + _xStep.ToString(CultureInfo.CurrentCulture) + ", YStep=" + _yStep.ToString(CultureInfo.CurrentCulture) + ", Unit=" + _unit;
        }
    }

    /// <summary>The axis system that a calibration is learned in.</summary>
    [Serializable]
    public sealed class LearnCalibrationOptions
    {
        /// <summary>
        /// The field starts as a fresh default coordinate system, and the setter rejects null, so
        /// AxisInfo is never null.
        /// </summary>
        private CoordinateSystem _axisInfo = new CoordinateSystem();

        public LearnCalibrationOptions()
        {
        }

        public LearnCalibrationOptions(CoordinateSystem axisInfo)
        {
            // Assigns through the setter, so a null argument throws ArgumentNullException here.
            AxisInfo = axisInfo;
        }

        public CoordinateSystem AxisInfo
        {
            get { return _axisInfo; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _axisInfo = value;
            }
        }
    }

    /// <summary>What an image file holds: size, pixel type and calibration grid.</summary>
    [Serializable]
    public sealed class FileInformation
    {
        /// <summary>
        /// The field is readonly and the property has no setter, so callers change the grid only
        /// through its own properties. The same instance lives as long as this object.
        /// </summary>
        private readonly GridDescriptor _calibrationGrid = new GridDescriptor();

        public int Width { get; set; }
        public int Height { get; set; }
        public ImageType ImageType { get; set; }

        public GridDescriptor CalibrationGrid { get { return _calibrationGrid; } }
    }
}
