using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// This class defines a structure that holds the points in a 
    /// <see cref="NationalInstruments.Vision.Analysis.ClampSettings"/> 
    /// class in order to constrain where the edge of an object should 
    /// be found.
    /// </summary>
    [Serializable]
    public sealed class EdgePolarityClamp
    {
        //private variables.
        EdgePolaritySearchMode _start;
        EdgePolaritySearchMode _end;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public EdgePolarityClamp()
            : this(EdgePolaritySearchMode.All, EdgePolaritySearchMode.All)
        {
        }

        /// <summary>
        /// Constructor for an EdgePolarityClamp.
        /// </summary>
        /// <param name="start">
        /// The polarity at the start of the segment.
        /// </param>
        /// <param name="end">
        /// The polarity at the end of the segment.
        /// </param>
        public EdgePolarityClamp(EdgePolaritySearchMode start, EdgePolaritySearchMode end)
        {
            // The default constructor passes All for both ends.
            _start = start;
            _end = end;
        }

        /// <summary>
        /// Gets or sets the start EdgePolaritySearchMode.
        /// </summary>
        /// <value>
        /// The polarity at the start of the segment.
        /// </value>
        public EdgePolaritySearchMode Start
        {
            get { return _start; }
            set { _start = value; }
        }

        /// <summary>
        /// Gets or sets the end EdgePolaritySearchMode.
        /// </summary>
        /// <value>
        /// The polarity at the end of the segment.
        /// </value>
        public EdgePolaritySearchMode End
        {
            get { return _end; }
            set { _end = value; }
        }

        /// <summary>
        /// Tests whether the specified <see cref="EdgePolarityClamp"/> is 
        /// equal to the current <b>EdgePolarityClamp</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>EdgePolarityClamp</b> to compare with this 
        /// <b>EdgePolarityClamp</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>EdgePolarityClamp</b> is equal to 
        /// the current <b>EdgePolarityClamp</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(EdgePolarityClamp other)
        {
            // Enum == compares underlying values directly, with no boxing. Both ends must match.
            return other != null &&
                other.End == _end &&
                other.Start == _start;
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="EdgePolarityClamp"/> 
        /// and is equal to the current <b>EdgePolarityClamp</b>. 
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
            // Exact type match; sealed class, so only an EdgePolarityClamp passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Cannot fail after the type test above.
            EdgePolarityClamp p = (EdgePolarityClamp)obj;
            return Equals(p);
        }

        /// <summary>
        /// Returns the hash code for the <b>EdgePolarityClamp</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>EdgePolarityClamp</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR makes the hash order-free, so equal Start and End cancel to 0. Swapped ends hash
            // alike, while Equals treats them as different.
            return _start.GetHashCode() ^
                _end.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>EdgePolarityClamp</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>EdgePolarityClamp</b>.
        /// </returns>
        public override string ToString()
        {
            // Enum ToString gives the member name.
            return "EdgePolarityClamp: " +
                " Start: " + _start.ToString() +
                ", End: " + _end.ToString(); 
        }
    }
    
    /// <summary>
    /// This class defines a structure that holds the parameters that define a
    /// <b>ClampMax</b> operation. The parameters are the 
    /// <see cref="NationalInstruments.Vision.Analysis.EdgePolarityClamp"/>, and the 
    /// <see cref="NationalInstruments.Vision.Analysis.ClampSettings.AngleRange"/>.
    /// </summary>
    [Serializable]
    public sealed class ClampSettings
    {
        //private variables.
        EdgePolarityClamp _edgePolarity;
        double _angleRange;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClampSettings() : this(new EdgePolarityClamp(), 5)
        {
        }
        
        /// <summary>
        /// Constructor for a ClampSettings.
        /// </summary>
        /// <param name="angleRange">
        /// The range (in degrees) in which to search for extreme points.
        /// </param>
        /// <param name="edgePolarity">
        /// This setting will describe the expected tested object polarity within
        /// the search parameters.
        /// </param>
        public ClampSettings(EdgePolarityClamp edgePolarity, double angleRange)
        {
            // The default constructor passes a new EdgePolarityClamp with both ends All, and an
            // angle range of 5 degrees. Neither value is checked here, but Equals, GetHashCode and
            // ToString call into the clamp.
            _edgePolarity = edgePolarity;
            _angleRange = angleRange;
        }

        /// <summary>
        /// Gets or sets the user defined edge polarity.
        /// </summary>
        /// <value>
        /// This setting will describe the expected tested object polarity within
        /// the search parameters.
        /// </value>
        public EdgePolarityClamp EdgePolarity
        {
            get { return _edgePolarity; }
            set { _edgePolarity = value; }
        }
        
        /// <summary>
        /// Gets or sets the user defined angle range in degrees.
        /// </summary>
        /// <value>
        /// The range (in degrees) in which to search for extreme points.
        /// </value>
        public double AngleRange
        {
            get { return _angleRange; }
            set { _angleRange = value; }
        }

        /// <summary>
        /// Tests whether the specified <see cref="ClampSettings"/> is equal to the 
        /// current <b>ClampSettings</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ClampSettings</b> to compare with this <b>ClampSettings</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ClampSettings</b> is equal to the 
        /// current <b>ClampSettings</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ClampSettings other)
        {
            // The clamp is compared through EdgePolarityClamp.Equals, so two settings holding
            // distinct but matching clamp objects are equal.
            return other != null && other.EdgePolarity.Equals(_edgePolarity) &&
                other.AngleRange.Equals(_angleRange);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="ClampSettings"/> 
        /// and is equal to the current <b>ClampSettings</b>.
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
            // Exact type match; sealed class, so only ClampSettings passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ClampSettings c = (ClampSettings)obj;
            return Equals(c);
        }
        
        /// <summary>
        /// Returns the hash code for the <b>ClampSettings</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ClampSettings</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // The clamp's hash is itself an XOR of its two ends, folded in here with the angle
            // range.
            return _edgePolarity.GetHashCode() ^
                _angleRange.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>ClampSettings</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ClampSettings</b>.
        /// </returns>
        public override string ToString()
        {
            // The clamp's own ToString already begins with its class name, so no label is added
            // before it.
            return "ClampSettings: " +
                _edgePolarity.ToString() +
                ", AngleRange: " +
                _angleRange;
        }
    }

    /// <summary>
    /// This class represents the overlay parameters for 
    /// <b>ClampMax Overlay</b> functions used to control the element, geometric 
    /// primitives, and text color,
    /// as well as the visibility of resulting contours.
    /// </summary>
    [Serializable]
    public sealed class ClampOverlaySettings
    {
        //private variables.
        bool _showSearchArea;
        bool _showCurves;
        bool _showClampLocations;
        bool _showResult;
        Rgb32Value _searchAreaColor;
        Rgb32Value _curvesColor;
        Rgb32Value _clampLocationsColor;
        Rgb32Value _resultColor;
        string _overlayGroupName;
        
        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClampOverlaySettings() : this(false)
        {
        }

        /// <summary>
        /// Constructor for a ClampOverlaySettings.
        /// </summary>
        /// <param name="showSearchArea">
        /// A <see cref="System.Boolean"/> that toggles whether the search area 
        /// should be displayed.
        /// </param>
        public ClampOverlaySettings(bool showSearchArea) : this(showSearchArea, false)
        {
        }
        
        /// <summary>
        /// Constructor for a ClampOverlaySettings.
        /// </summary>
        /// <param name="showSearchArea">
        /// <b>true</b> to draw search area results; otherwise, <b>false</b>.
        /// </param>
        /// <param name="showCurves">
        /// A <see cref="System.Boolean"/> that toggles whether the curves
        /// should be displayed.
        /// </param>
        public ClampOverlaySettings(bool showSearchArea, bool showCurves)
        : this(showSearchArea, showCurves, false)
        {
        }
         
        /// <summary>
        /// Constructor for a ClampOverlaySettings.
        /// </summary>
        /// <param name="showSearchArea">
        /// <b>true</b> to draw search area results; otherwise, <b>false</b>.
        /// </param>
        /// <param name="showCurves">
        /// A <see cref="System.Boolean"/> that toggles whether the curves
        /// should be displayed.
        /// </param>
        /// <param name="showClampLocations">
        /// <b>true</b> to draw clamp locations; otherwise, <b>false</b>
        /// </param>.
        public ClampOverlaySettings(bool showSearchArea, bool showCurves, bool showClampLocations)
        : this(showSearchArea, showCurves, showClampLocations, true)
        {
        }
          
        /// <summary>
        /// Constructor for a ClampOverlaySettings.
        /// </summary>
        /// <param name="showSearchArea">
        /// <b>true</b> to draw search area results; otherwise, <b>false</b>.
        /// </param>
        /// <param name="showCurves">
        /// A <see cref="System.Boolean"/> that toggles whether the curves
        /// should be displayed.
        /// </param>
        /// <param name="showClampLocations">
        /// <b>true</b> to draw clamp locations; otherwise, <b>false</b>
        /// </param>.
        /// <param name="showResult">
        /// <b>true</b> to draw clamps; otherwise, <b>false</b>
        /// </param>.
        public ClampOverlaySettings(bool showSearchArea, bool showCurves, bool showClampLocations, bool showResult)
        {
            // The shorter constructors chain down to here. new ClampOverlaySettings() gives
            // ShowSearchArea, ShowCurves and ShowClampLocations false and ShowResult true.
            _showSearchArea = showSearchArea;
            _showCurves = showCurves;
            _showClampLocations = showClampLocations;
            _showResult = showResult;
            
            // Colors are not constructor parameters. Every constructor starts from these four, and
            // callers change them through the properties afterwards.
            _searchAreaColor = Rgb32Value.BlueColor;
            _curvesColor = Rgb32Value.GreenColor;
            _clampLocationsColor = Rgb32Value.YellowColor;
            _resultColor = Rgb32Value.RedColor;
            // The name starts non-null, so GetHashCode and the name comparison work on any newly
            // built instance.
            _overlayGroupName = "";
        }

        /// <summary>
        /// Gets or sets the result color.
        /// </summary>
        /// <value>
        /// The color to overlay the image with to represent the result.
        /// </value>
        public Rgb32Value ResultColor
        {
            get
            {
                return _resultColor;
            }
            set
            {
                _resultColor = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the clamp locations color.
        /// </summary>
        /// <value>
        /// The color to overlay the image with to represent the found clamp
        /// locations.
        /// </value>
        public Rgb32Value ClampLocationsColor
        {
            get
            {
                return _clampLocationsColor;
            }
            set
            {
                _clampLocationsColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the curves color.
        /// </summary>
        /// <value>
        /// The color to overlay the image with to represent the curves.
        /// </value>
        public Rgb32Value CurvesColor
        {
            get
            {
                return _curvesColor;
            }
            set
            {
                _curvesColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the search area color.
        /// </summary>
        /// <value>
        /// The color to overlay the image with to represent the search area.
        /// </value>
        public Rgb32Value SearchAreaColor
        {
            get
            {
                return _searchAreaColor;
            }
            set
            {
                _searchAreaColor = value;
            }
        }
        
        /// <summary>
        /// Gets or sets whether the result to be displayed.
        /// </summary>
        /// <value>
        /// <b>true</b> to draw clamps; otherwise, <b>false</b>
        /// </value>
        public bool ShowResult
        {
            get { return _showResult; }
            set { _showResult = value; }
        }
        
        /// <summary>
        /// Gets or sets whether the curves will be shown in the overlay.
        /// </summary>
        /// <value>
        /// A <see cref="System.Boolean"/> that toggles whether the curves
        /// should be displayed.
        /// </value>
        public bool ShowCurves
        {
            get { return _showCurves; }
            set { _showCurves = value; }
        }

        /// <summary>
        /// Gets or sets whether the Clamp Locations will be shown in the
        /// overlay.
        /// </summary>
        /// <value>
        /// <b>true</b> to draw clamp locations; otherwise, <b>false</b>
        /// </value>.
        public bool ShowClampLocations
        {
            get { return _showClampLocations; }
            set { _showClampLocations = value; }
        }
        
        /// <summary>
        /// Gets or sets whether the search area will be shown in the overlay.
        /// </summary>
        /// <value>
        /// <b>true</b> to draw search area results; otherwise, <b>false</b>.
        /// </value>
        public bool ShowSearchArea
        {
            get { return _showSearchArea; }
            set { _showSearchArea = value; }
        }

        /// <summary>
        /// Gets or sets the group name that the overlay shapes are placed in.
        /// </summary>
        /// <value>
        /// Contains the group name in which to place the overlay shapes.
        /// </value>
        public string OverlayGroupName
        {
            get { return _overlayGroupName; }
            set { _overlayGroupName = value; }
        }
        
        /// <summary>
        /// Tests whether the specified <see cref="ClampOverlaySettings"/> is 
        /// equal to the current <b>ClampOverlaySettings</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ClampOverlaySettings</b> to compare with this 
        /// <b>ClampOverlaySettings</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ClampOverlaySettings</b> is equal to 
        /// the current <b>ClampOverlaySettings</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ClampOverlaySettings other)
        {
            // The group name uses string ==, which compares contents ordinally and
            // case-sensitively, so "Group" and "group" differ. All four flags, all four colors and
            // the name must match.
            return other != null && other.ShowClampLocations == _showClampLocations &&
                other.ShowCurves == _showCurves && other.ShowResult == _showResult &&
                other.ShowSearchArea == _showSearchArea && other.ClampLocationsColor == _clampLocationsColor &&
                other.CurvesColor == _curvesColor && other.ResultColor == _resultColor &&
                other.SearchAreaColor == _searchAreaColor && _overlayGroupName == other._overlayGroupName;
        }

        /// <summary>
        /// Tests whether the specified object is a 
        /// <see cref="ClampOverlaySettings"/> and is equal to the current 
        /// <b>ClampOverlaySettings</b>.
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
            // Exact type match; sealed class, so only ClampOverlaySettings passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            // Cannot fail after the type test above.
            ClampOverlaySettings clampOverlaySettings = (ClampOverlaySettings)obj;
            return Equals(clampOverlaySettings);
        }

        /// <summary>
        /// Returns the hash code for the <b>ClampOverlaySettings</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ClampOverlaySettings</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // bool hashes to 1 or 0, so the four flags together contribute 1 only when an odd
            // number are true. The defaults, with only ShowResult true, contribute 1, the same as
            // having only ShowCurves true.
            return _showResult.GetHashCode() ^
                _showSearchArea.GetHashCode() ^
                _showCurves.GetHashCode() ^
                _showClampLocations.GetHashCode() ^
                _searchAreaColor.GetHashCode() ^
                _resultColor.GetHashCode() ^
                _clampLocationsColor.GetHashCode() ^
                _curvesColor.GetHashCode() ^
                (_overlayGroupName == null ? 0 : _overlayGroupName.GetHashCode());
        }

        /// <summary>
        /// Returns a string that represents the 
        /// <b>ClampOverlaySettings</b> instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ClampOverlaySettings</b>.
        /// </returns>
        public override string ToString()
        {
            // Flags print as True or False through bool.ToString.
            return "ClampOverlaySettings: Show Search Area: " +
                _showSearchArea.ToString() + ", Search Area color: " +
                _searchAreaColor.ToString() + "Show Curves: " + 
                _showCurves.ToString() + ", Curves color: " +
                _curvesColor.ToString() + "Show Clamp locations: " +
                _showClampLocations.ToString() + ", Clamp Locations color: " +
                _clampLocationsColor.ToString() + "Show Result: " +
                _showResult.ToString() + ", Result color: " + 
                _resultColor.ToString() + "OverlayGroupName: " +
                _overlayGroupName;
            
        }
    }
    
    /// <summary>
    /// This class represents clamp parameters that define a
    /// <b>ClampMax</b> operation.
    /// </summary>
    [Serializable]
    public sealed class ClampResults
    {
        //private variables.
        double _distancePix;
        double _distanceRealWorld;
        double _angleAbs;
        double _angleRelative;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClampResults() : this(0, 0, 0, 0)
        {
        }
        
        /// <summary>
        /// Constructor for a ClampResults.
        /// </summary>
        /// <param name="distancePix">
        /// The distance <b>ClampMaxResults</b> represent.
        /// </param>
        /// <param name="distanceRealWorld">
        /// The distance in real world units.
        /// </param>
        /// <param name="angleAbs">
        /// The absolute angle.
        /// </param>
        /// <param name="angleRelative">
        /// The relative angle.
        /// </param>
        public ClampResults(double distancePix, double distanceRealWorld, 
                            double angleAbs, double angleRelative)
        {
            // The default constructor sets all four values to 0. None are range-checked.
            _distancePix = distancePix;
            _distanceRealWorld = distanceRealWorld;
            _angleAbs = angleAbs;
            _angleRelative = angleRelative;
        }

        /// <summary>
        /// Gets or set the maximum distance between all points.
        /// </summary>
        /// <value>
        /// The distance in pixels between the two points.
        /// </value>
        public double DistancePix
        {
            get { return _distancePix; }
            set { _distancePix = value; }
        }
        
        /// <summary>
        /// Gets or sets the maximum distance in the horizontal axis.
        /// </summary>
        /// <value>
        /// The distance between two points in real units.
        /// </value>
        public double DistanceRealWorld
        {
            get { return _distanceRealWorld; }
            set { _distanceRealWorld = value; }
        }

        /// <summary>
        /// Gets or sets the absolute angle in degrees.
        /// </summary>
        /// <value>
        /// The angle between the line comprised of two points and the absolute vertical axis.
        /// </value>
        public double AngleAbs
        {
            get { return _angleAbs; }
            set { _angleAbs = value; }
        }
        
        /// <summary>
        /// Gets or sets the relative angle in degrees.
        /// </summary>
        /// <value>
        /// Relative angle in degrees.
        /// </value>
        public double AngleRelative
        {
            get { return _angleRelative; }
            set { _angleRelative = value; }
        }

        /// <summary>
        /// Tests whether the specified <see cref="ClampResults"/> is equal to the 
        /// current <b>ClampResults</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ClampResults</b> to compare with this <b>ClampResults</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ClampResults</b> is equal to the 
        /// current <b>ClampResults</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ClampResults other)
        {
            // double.Equals makes NaN equal to NaN, so results holding NaN still compare equal to
            // themselves.
            return other != null && other.AngleAbs.Equals(_angleAbs) &&
                other.AngleRelative.Equals(_angleRelative) && other.DistancePix.Equals(_distancePix) &&
                other.DistanceRealWorld.Equals(_distanceRealWorld);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="ClampResults"/> 
        /// and is equal to the current <b>ClampResults</b>.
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
            // Exact type match; sealed class, so only ClampResults passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ClampResults c = (ClampResults)obj;
            return Equals(c);
        }
        
        /// <summary>
        /// Returns the hash code for the <b>ClampResults</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ClampResults</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of four double hashes; a value moved between fields can give the same hash,
            // which Equals then rejects.
            return _angleRelative.GetHashCode() ^
                _angleAbs.GetHashCode() ^
                _distanceRealWorld.GetHashCode() ^
                _distancePix.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>ClampResults</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ClampResults</b>.
        /// </returns>
        public override string ToString()
        {
            // Doubles format with the current culture when concatenated.
            return "Clamp Results: " +
                " DistancePix: " + _distancePix +
                ", DistanceRealWorld: " + _distanceRealWorld +
                ", AngleAbs: " + _angleAbs +
                ", AngleRelative: " + _angleRelative;
        }
    }
    
    /// <summary>
    /// This class represents a structure that holds 
    /// a line in a 
    /// <see cref="NationalInstruments.Vision.Analysis.ClampPoints"/>, which 
    /// specify the distance calculated between the two sides of the object 
    /// which was tested.
    /// </summary>
    [Serializable]
    public sealed class PointPairDouble
    {
        //private variables.
        PointContour _start;
        PointContour _end;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PointPairDouble() : this(new PointContour(), new PointContour())
        {
        }
        
        /// <summary>
        /// Constructor for a PointPairDouble.
        /// </summary>
        /// <param name="start">
        /// Start <see cref="Point"/> coordinate.
        /// </param>
        /// <param name="end">End <see cref="Point"/> coordinate.</param>
        public PointPairDouble(PointContour start, PointContour end)
        {
            // Start and End are ordered. The default constructor fills both with a new
            // PointContour.
            _start = start;
            _end = end;
        }

        /// <summary>
        /// Gets or sets the Start Point.
        /// </summary>
        /// <value>
        /// The two ordered pair in pixel points to take the distance between.
        /// </value>
        public PointContour Start
        {
            get { return _start; }
            set { _start = value; }
        }

        /// <summary>
        /// Gets or sets the End Point.
        /// </summary>
        /// <value>
        /// The two ordered pair in pixel points to take the distance between.
        /// </value>
        public PointContour End
        {
            get { return _end; }
            set { _end = value; }
        }

        /// <summary>
        /// Tests whether the specified <see cref="PointPairDouble"/> is 
        /// equal to the current <b>PointPairDouble</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>PointPairDouble</b> to compare with this <b>PointPairDouble</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>PointPairDouble</b> is equal to the 
        /// current <b>PointPairDouble</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(PointPairDouble other)
        {
            // Order counts here: a pair with Start and End swapped is not equal.
            return other != null && other.Start.Equals(_start) &&
                other.End.Equals(_end);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="PointPairDouble"/> 
        /// and is equal to the current <b>PointPairDouble</b>.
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
            // Exact type match; sealed class, so only PointPairDouble passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            PointPairDouble p = (PointPairDouble)obj;
            return Equals(p);
        }

        /// <summary>
        /// Returns the hash code for the <b>PointPairDouble</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>PointPairDouble</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR is symmetric, so a swapped pair hashes the same as the original, and a pair
            // whose Start equals End hashes to 0.
            return _end.GetHashCode() ^ _start.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>PointPairDouble</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>PointPairDouble</b>.
        /// </returns>
        public override string ToString()
        {
            // Each point prints through PointContour's own ToString.
            return "PointPairDouble:  Start: " + _start.ToString() + ", End: " + _end.ToString();
        }
    }

    /// <summary>
    /// This class represents a structure that holds the
    /// <b>ClampMax</b> clamps, which specify the distance calculated between the 
    /// two sides of the object which was tested.
    /// </summary>
    [Serializable]
    public sealed class ClampPoints
    {
        //private variables.
        PointPairDouble _pixels;
        PointPairDouble _realWorld;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClampPoints() : this(new PointPairDouble(), new PointPairDouble())
        {
        }
        
        /// <summary>
        /// Constructor for a ClampPoints.
        /// </summary>
        /// <param name="pixels">
        /// The two points that make up the line.
        /// </param>
        /// <param name="realWorld">
        /// The world distance between the two points that make up the line.
        /// </param>
        public ClampPoints(PointPairDouble pixels, PointPairDouble realWorld)
        {
            // The default constructor gives each side a new PointPairDouble. Neither argument is
            // checked here, but Equals, GetHashCode and ToString call into both.
            _pixels = pixels;
            _realWorld = realWorld;
        }

        /// <summary>
        /// Gets or sets the pixel distance between specified <b>ClampMax</b> parameters.
        /// </summary>
        /// <value>
        /// The two points that make up the line
        /// </value>
        public PointPairDouble Pixels
        {
            get
            {
                return _pixels;
            }
            set
            {
                _pixels = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the real world distance between specified <b>ClampMax</b>
        /// parameters.
        /// </summary>
        /// <value>
        /// The world distance between the two points that make up the line.
        /// </value>
        public PointPairDouble RealWorld
        {
            get
            {
                return _realWorld;
            }
            set
            {
                _realWorld = value;
            }
        }

        /// <summary>
        /// Tests whether the specified <see cref="ClampPoints"/> is 
        /// equal to the current <b>ClampPoints</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ClampPoints</b> to compare with this <b>ClampPoints</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ClampPoints</b> is equal to the 
        /// current <b>ClampPoints</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ClampPoints other)
        {
            // Pixels are compared before RealWorld, each through PointPairDouble.Equals, so Start
            // and End order matters on both sides.
            return other != null && other.Pixels.Equals(_pixels) &&
                other.RealWorld.Equals(_realWorld);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="ClampPoints"/> 
        /// and is equal to the current <b>ClampPoints</b>.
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
            // Exact type match; sealed class, so only ClampPoints passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ClampPoints c = (ClampPoints)obj;
            return Equals(c);
        }
        
        /// <summary>
        /// Returns the hash code for the <b>ClampPoints</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ClampPoints</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // A pixel pair and a real-world pair holding the same points cancel each other's hash
            // to 0.
            return _realWorld.GetHashCode() ^ _pixels.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>ClampPoints</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ClampPoints</b>.
        /// </returns>
        public override string ToString()
        {
            // Each pair is wrapped in parentheses to keep its Start and End apart from the other
            // pair's in the text.
            return "ClampPoints: " +
                " Pixels: (" +
                _pixels.ToString() +
                "), RealWorld: (" +
                _realWorld.ToString() +
                ")"; 
        }
    }
    
    /// <summary>
    /// This class represents a report returned by the 
    /// <see cref="ClampMaxOverlay ClampMax Overlay"/> function, 
    /// composed of clamp results, clamp points and a Boolean operator.
    /// </summary>
    [Serializable]
    public sealed class ClampMaxReport
    {
        //private variables.
        ClampResults _clampResults;
        ClampPoints _clampPoints;
        bool _calibrationValid;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ClampMaxReport() : this(new ClampResults(), new ClampPoints(), false)
        {
        }
        
        /// <summary>
        /// Constructor for a ClampMaxReport.
        /// </summary>
        /// <param name="clampResults">
        /// The result of the <b>ClampMax</b> function.
        /// </param>
        /// <param name="clampPoints">
        /// The grid of points that components calculated during <b>ClampMax</b>
        /// calculations.
        /// </param>
        /// <param name="calibrationValid">
        /// A valid calibration was applied when calculating the returned result.
        /// </param>
        public ClampMaxReport(ClampResults clampResults, ClampPoints clampPoints, 
                              bool calibrationValid)
      {
            // The default constructor passes new ClampResults and ClampPoints and a
            // CalibrationValid of false.
            _clampResults = clampResults;
            _clampPoints = clampPoints;
            _calibrationValid = calibrationValid;
        }

        /// <summary>
        /// Gets or sets the ClampMaxResults.
        /// </summary>
        /// <value>
        /// The result of the <b>ClampMax</b> function.
        /// </value>
        public ClampResults ClampResults
        {
            get { return _clampResults; }
            set { _clampResults = value; }
        }
        
        /// <summary>
        /// Gets or sets the ClampMaxPoints.
        /// </summary>
        /// <value>
        /// The grid of points that components calculated during <b>ClampMax</b>
        /// calculations.
        /// </value>
        public ClampPoints ClampPoints
        {
            get { return _clampPoints; }
            set { _clampPoints = value; }
        }
        
        /// <summary>
        /// Gets or sets the CalibrationValid Boolean.
        /// </summary>
        /// <value>
        /// A valid calibration was applied when calculating the returned result.
        /// </value>
        public bool CalibrationValid
        {
            get { return _calibrationValid; }
            set { _calibrationValid = value; }
        }

        /// <summary>
        /// Tests whether the specified <see cref="ClampMaxReport"/> is 
        /// equal to the current <b>ClampMaxReport</b>.
        /// </summary>
        /// <param name="other">
        /// A <b>ClampMaxReport</b> to compare with this 
        /// <b>ClampMaxReport</b>.
        /// </param>
        /// <returns>
        /// <b>true</b> if the specified <b>ClampMaxReport</b> is equal to 
        /// the current <b>ClampMaxReport</b>; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ClampMaxReport other)
        {
            // The flag is checked first as the cheapest test, then the points and results through
            // their own Equals.
            return other != null && other.CalibrationValid == _calibrationValid &&
                other.ClampPoints.Equals(_clampPoints) && other.ClampResults.Equals(_clampResults);
        }

        /// <summary>
        /// Tests whether the specified object is a <see cref="ClampMaxReport"/> 
        /// and is equal to the current <b>ClampMaxReport</b>.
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
            // Exact type match; sealed class, so only ClampMaxReport passes.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            ClampMaxReport report = (ClampMaxReport)obj;
            return Equals(report);
        }

        /// <summary>
        /// Returns the hash code for the <b>ClampMaxReport</b>.
        /// </summary>
        /// <returns>
        /// A hash code for the <b>ClampMaxReport</b>.
        /// </returns>
        public override int GetHashCode()
        {
            // The flag contributes 1 when true and 0 when false, so it flips only the lowest bit
            // of the combined hash.
            return _clampResults.GetHashCode() ^
                _clampPoints.GetHashCode() ^
                _calibrationValid.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the <b>ClampMaxReport</b>
        /// instance.
        /// </summary>
        /// <returns>
        /// A string describing the fields of the <b>ClampMaxReport</b>.
        /// </returns>
        public override string ToString()
        {
            // The nested ToString calls each begin with their own label, so none is added between
            // them.
            return "ClampMaxReport: " +
                _clampResults.ToString() +
                _clampPoints.ToString() +
                ", CalibrationValid: " + 
                _calibrationValid.ToString();
        }
    }
}
