namespace NationalInstruments.Vision.Analysis
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using NationalInstruments.Vision;
    using NationalInstruments.Vision.Internal;

    /// <summary>
    /// Contains options for finding straight edges and for showing the search in an overlay.
    /// </summary>
    [Serializable]
    public sealed class FindEdgeOptions
    {
        RakeDirection _direction;
        bool _showSearchArea;
        bool _showSearchLines;
        bool _showEdgesFound;
        bool _showResult;
        Rgb32Value _searchAreaColor;
        Rgb32Value _searchLinesColor;
        Rgb32Value _searchEdgesColor;
        Rgb32Value _resultColor;
        string _overlayGroupName;
        EdgeOptions _edgeOptions;
        StraightEdgeOptions _straightEdgeOptions;

        /// <summary>Initializes a new instance of the FindEdgeOptions class.</summary>
        public FindEdgeOptions()
            : this(RakeDirection.LeftToRight)
        {
        }

        /// <summary>Initializes a new instance of the FindEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        public FindEdgeOptions(RakeDirection direction)
            : this(direction, false)
        {
        }

        /// <summary>Initializes a new instance of the FindEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        public FindEdgeOptions(RakeDirection direction, bool showSearchArea)
            : this(direction, showSearchArea, false)
        {
        }

        /// <summary>Initializes a new instance of the FindEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        public FindEdgeOptions(RakeDirection direction, bool showSearchArea, bool showSearchLines)
            : this(direction, showSearchArea, showSearchLines, false)
        {
        }

        /// <summary>Initializes a new instance of the FindEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        /// <param name="showEdgesFound">Enables or disables showing the edges found in an overlay.</param>
        public FindEdgeOptions(RakeDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound)
            : this(direction, showSearchArea, showSearchLines, showEdgesFound, true)
        {
        }

        /// <summary>Initializes a new instance of the FindEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        /// <param name="showEdgesFound">Enables or disables showing the edges found in an overlay.</param>
        /// <param name="showResult">Enables or disables showing the result in an overlay.</param>
        public FindEdgeOptions(RakeDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound, bool showResult)
        {
            // Every shorter constructor funnels here. With no arguments the result is LeftToRight,
            // with only the result shown (showResult true) and the other three flags false.
            _direction = direction;
            _showSearchArea = showSearchArea;
            _showSearchLines = showSearchLines;
            _showEdgesFound = showEdgesFound;
            _showResult = showResult;

            // The overlay colours always start as green for the area, blue for the lines, yellow
            // for the edges and red for the result. The constructors take no colours, so callers
            // change them through the properties.
            _searchAreaColor = Rgb32Value.GreenColor;
            _searchLinesColor = Rgb32Value.BlueColor;
            _searchEdgesColor = Rgb32Value.YellowColor;
            _resultColor = Rgb32Value.RedColor;
            // The group name starts empty rather than null, so GetHashCode and the comparisons
            // work on a fresh instance.
            _overlayGroupName = "";
            // Each instance gets its own option objects, so changing one instance's options never
            // affects another that was built separately.
            _edgeOptions = new EdgeOptions();
            _straightEdgeOptions = new StraightEdgeOptions();
        }

        /// <summary>
        /// Gets or sets the straight edge options.
        /// </summary>
        /// <value>
        /// The straight edge options.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public StraightEdgeOptions StraightEdgeOptions
        {
            get { return _straightEdgeOptions; }
            set
            {
                // Null is rejected so the getter never hands back null. The constructor seeds a
                // value, so the property is never null from construction on.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _straightEdgeOptions = value;
            }
        }

        /// <summary>
        /// Gets or sets the edge options.
        /// </summary>
        /// <value>
        /// The edge options.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public EdgeOptions EdgeOptions
        {
            get { return _edgeOptions; }
            set
            {
                // Null is rejected so the getter never hands back null, matching the non-null
                // value the constructor seeds.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _edgeOptions = value;
            }
        }

        /// <summary>Gets or sets the overlay group name.</summary>
        /// <value>
        /// The overlay group name.
        /// </value>
        public string OverlayGroupName
        {
            get { return _overlayGroupName; }
            set { _overlayGroupName = value; }
        }

        /// <summary>Gets or sets the color used to display the result.</summary>
        /// <value>
        /// The color used to display the result.
        /// </value>
        public Rgb32Value ResultColor
        {
            get { return _resultColor; }
            set { _resultColor = value; }
        }

        /// <summary>Gets or sets the color used to display the edges.</summary>
        /// <value>
        /// The color used to display the edges.
        /// </value>
        public Rgb32Value SearchEdgesColor
        {
            get { return _searchEdgesColor; }
            set { _searchEdgesColor = value; }
        }

        /// <summary>Gets or sets the color used to display the lines.</summary>
        /// <value>
        /// The color used to display the lines.
        /// </value>
        public Rgb32Value SearchLinesColor
        {
            get { return _searchLinesColor; }
            set { _searchLinesColor = value; }
        }

        /// <summary>Gets or sets the color used to display the search area.</summary>
        /// <value>
        /// The color used to display the search area.
        /// </value>
        public Rgb32Value SearchAreaColor
        {
            get { return _searchAreaColor; }
            set { _searchAreaColor = value; }
        }

        /// <summary>Gets or sets a value indicating whether the result should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the result in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowResult
        {
            get { return _showResult; }
            set { _showResult = value; }
        }

        /// <summary>Gets or sets a value indicating whether the edges found should be shown in the overlay.
        /// EdgesFound is only avalilable when using an EdgeOptions other than <c>null</c>.</summary>
        /// <value>
        ///  <c>true</c> if show edges found in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowEdgesFound
        {
            get { return _showEdgesFound; }
            set { _showEdgesFound = value; }
        }

        /// <summary>Gets or sets a value indicating whether the search lines should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the search lines in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowSearchLines
        {
            get { return _showSearchLines; }
            set { _showSearchLines = value; }
        }

        /// <summary>Gets or sets a value indicating whether the search area should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the search area in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowSearchArea
        {
            get { return _showSearchArea; }
            set { _showSearchArea = value; }
        }

        /// <summary>Gets or sets the rake direction.</summary>
        /// <value>
        /// The rake direction.
        /// </value>
        public RakeDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="other">The FindEdgeOptions to compare to.</param>
        /// <returns>Returns <c>true</c> if the specified FindEdgeOptions object is equal to this instance.</returns>
        public bool Equals(FindEdgeOptions other)
        {
            // Equality covers the direction, the four show flags, the four colours and the group
            // name. EdgeOptions and StraightEdgeOptions take no part in it, so two instances with
            // different search settings can compare equal. A field added here must also be added
            // to GetHashCode, or equal instances could hash differently.
            return other != null
                && _direction == other._direction
                && _showSearchArea == other._showSearchArea
                && _showSearchLines == other._showSearchLines
                && _showEdgesFound == other._showEdgesFound
                && _showResult == other._showResult
                && _searchAreaColor == other._searchAreaColor
                && _searchLinesColor == other._searchLinesColor
                && _searchEdgesColor == other._searchEdgesColor
                && _resultColor == other._resultColor
                && _overlayGroupName == other._overlayGroupName;
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns> <c>true</c> if the specified object is equal to this instance; otherwise,<c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match. Because the class is sealed, this behaves the
            // same as a type test, and a null or foreign object gives false rather than an
            // exception.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            FindEdgeOptions localFindEdgeOptions = (FindEdgeOptions)obj;
            return Equals(localFindEdgeOptions);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The fields are combined with XOR, so the order doesn't matter and equal values
            // cancel out. For example, ShowSearchArea true with ShowSearchLines false hashes the
            // same as the reverse, because a bool hashes to 1 or 0 and 1^0 equals 0^1. Only fields
            // compared in Equals appear here, which keeps equal instances at equal hashes.
            return _direction.GetHashCode()
                ^ _showSearchArea.GetHashCode()
                ^ _showSearchLines.GetHashCode()
                ^ _showEdgesFound.GetHashCode()
                ^ _showResult.GetHashCode()
                ^ _searchAreaColor.GetHashCode()
                ^ _searchLinesColor.GetHashCode()
                ^ _searchEdgesColor.GetHashCode()
                ^ _resultColor.GetHashCode()
                ^ (_overlayGroupName == null ? 0 : _overlayGroupName.GetHashCode());
        }

        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            // Only the direction is shown. Instances that differ in flags or colours produce the
            // same text.
            return "FindEdgeOptions: Direction=" + _direction.ToString();
        }
    }


    /// <summary>
    /// Contains options for finding circular edges and for showing the search in an overlay.
    /// </summary>
    [Serializable]
    public sealed class FindCircularEdgeOptions
    {
        SpokeDirection _direction;
        bool _showSearchArea;
        bool _showSearchLines;
        bool _showEdgesFound;
        bool _showResult;
        Rgb32Value _searchAreaColor;
        Rgb32Value _searchLinesColor;
        Rgb32Value _searchEdgesColor;
        Rgb32Value _resultColor;
        string _overlayGroupName;
        EdgeOptions _edgeOptions;

        /// <summary>Initializes a new instance of the FindCircularEdgeOptions class.</summary>
        public FindCircularEdgeOptions()
            : this(SpokeDirection.OutsideToInside)
        {
        }

        /// <summary>Initializes a new instance of the FindCircularEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        public FindCircularEdgeOptions(SpokeDirection direction)
            : this(direction, false)
        {
        }

        /// <summary>Initializes a new instance of the FindCircularEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        public FindCircularEdgeOptions(SpokeDirection direction, bool showSearchArea)
            : this(direction, showSearchArea, false)
        {
        }

        /// <summary>Initializes a new instance of the FindCircularEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        public FindCircularEdgeOptions(SpokeDirection direction, bool showSearchArea, bool showSearchLines)
            : this(direction, showSearchArea, showSearchLines, false)
        {
        }

        /// <summary>Initializes a new instance of the FindCircularEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        /// <param name="showEdgesFound">Enables or disables showing the edges found in an overlay.</param>
        public FindCircularEdgeOptions(SpokeDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound)
            : this(direction, showSearchArea, showSearchLines, showEdgesFound, true)
        {
        }

        /// <summary>Initializes a new instance of the FindCircularEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        /// <param name="showEdgesFound">Enables or disables showing the edges found in an overlay.</param>
        /// <param name="showResult">Enables or disables showing the result in an overlay.</param>
        public FindCircularEdgeOptions(SpokeDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound, bool showResult)
        {
            // Every shorter constructor funnels here. With no arguments the result is
            // OutsideToInside, with only the result shown.
            _direction = direction;
            _showSearchArea = showSearchArea;
            _showSearchLines = showSearchLines;
            _showEdgesFound = showEdgesFound;
            _showResult = showResult;

            // These are the same default colours as the straight-edge options: green area, blue
            // lines, yellow edges, red result.
            _searchAreaColor = Rgb32Value.GreenColor;
            _searchLinesColor = Rgb32Value.BlueColor;
            _searchEdgesColor = Rgb32Value.YellowColor;
            _resultColor = Rgb32Value.RedColor;
            // The group name starts empty so hashing a fresh instance works, and each instance
            // gets its own EdgeOptions.
            _overlayGroupName = "";
            _edgeOptions = new EdgeOptions();
        }

        /// <summary>
        /// Gets or sets the edge options.
        /// </summary>
        /// <value>
        /// The edge options.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public EdgeOptions EdgeOptions
        {
            get { return _edgeOptions; }
            set
            {
                // Null is rejected so the getter never returns null.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _edgeOptions = value;
            }
        }


        /// <summary>Gets or sets the overlay group name.</summary>
        /// <value>
        /// The overlay group name.
        /// </value>
        public string OverlayGroupName
        {
            get { return _overlayGroupName; }
            set { _overlayGroupName = value; }
        }

        /// <summary>Gets or sets the color used to display the result.</summary>
        /// <value>
        /// The color used to display the result.
        /// </value>
        public Rgb32Value ResultColor
        {
            get { return _resultColor; }
            set { _resultColor = value; }
        }

        /// <summary>Gets or sets the color used to display the edges.</summary>
        /// <value>
        /// The color used to display the edges.
        /// </value>
        public Rgb32Value SearchEdgesColor
        {
            get { return _searchEdgesColor; }
            set { _searchEdgesColor = value; }
        }

        /// <summary>Gets or sets the color used to display the lines.</summary>
        /// <value>
        /// The color used to display the lines.
        /// </value>
        public Rgb32Value SearchLinesColor
        {
            get { return _searchLinesColor; }
            set { _searchLinesColor = value; }
        }

        /// <summary>Gets or sets the color used to display the search area.</summary>
        /// <value>
        /// The color used to display the search area.
        /// </value>
        public Rgb32Value SearchAreaColor
        {
            get { return _searchAreaColor; }
            set { _searchAreaColor = value; }
        }

        /// <summary>Gets or sets a value indicating whether the result should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the result in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowResult
        {
            get { return _showResult; }
            set { _showResult = value; }
        }

        /// <summary>Gets or sets a value indicating whether the edges found should be shown in the overlay
        /// EdgesFound is only avalilable when using an EdgeOptions other than <c>null</c>.</summary>
        /// <value>
        ///  <c>true</c> if show edges found in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowEdgesFound
        {
            get { return _showEdgesFound; }
            set { _showEdgesFound = value; }
        }

        /// <summary>Gets or sets a value indicating whether the search lines should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the search lines in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowSearchLines
        {
            get { return _showSearchLines; }
            set { _showSearchLines = value; }
        }

        /// <summary>Gets or sets a value indicating whether the search area should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the search area in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowSearchArea
        {
            get { return _showSearchArea; }
            set { _showSearchArea = value; }
        }

        /// <summary>Gets or sets the spoke direction.</summary>
        /// <value>
        /// The spoke direction.
        /// </value>
        public SpokeDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="other">The FindCircularEdgeOptions to compare to.</param>
        /// <returns>Returns <c>true</c> if the specified FindCircularEdgeOptions object is equal to this instance.</returns>
        public bool Equals(FindCircularEdgeOptions other)
        {
            // This covers the same fields as the straight-edge options. EdgeOptions is left out,
            // so differing edge settings still compare equal. Keep this list and GetHashCode in
            // step.
            return other != null
                && _direction == other._direction
                && _showSearchArea == other._showSearchArea
                && _showSearchLines == other._showSearchLines
                && _showEdgesFound == other._showEdgesFound
                && _showResult == other._showResult
                && _searchAreaColor == other._searchAreaColor
                && _searchLinesColor == other._searchLinesColor
                && _searchEdgesColor == other._searchEdgesColor
                && _resultColor == other._resultColor
                && _overlayGroupName == other._overlayGroupName;
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns> <c>true</c> if the specified object is equal to this instance; otherwise,<c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match. A foreign object gives false before the cast
            // below can throw.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            FindCircularEdgeOptions localFindcircularEdgeOptions = (FindCircularEdgeOptions)obj;
            return Equals(localFindcircularEdgeOptions);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // This uses the same XOR of the same fields as Equals. Swapping two flags, or two
            // colours with each other, gives the same hash.
            return _direction.GetHashCode()
                ^ _showSearchArea.GetHashCode()
                ^ _showSearchLines.GetHashCode()
                ^ _showEdgesFound.GetHashCode()
                ^ _showResult.GetHashCode()
                ^ _searchAreaColor.GetHashCode()
                ^ _searchLinesColor.GetHashCode()
                ^ _searchEdgesColor.GetHashCode()
                ^ _resultColor.GetHashCode()
                ^ (_overlayGroupName == null ? 0 : _overlayGroupName.GetHashCode());
        }

        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            // Only the direction is shown, so different flag or colour settings give the same
            // text.
            return "FindCircularEdgeOptions: Direction = " + _direction.ToString();
        }
    }

    /// <summary>
    /// Contains options for finding concentric edges and for showing the search in an overlay.
    /// </summary>
    [Serializable]
    public sealed class FindConcentricEdgeOptions
    {
        ConcentricRakeDirection _direction;
        bool _showSearchArea;
        bool _showSearchLines;
        bool _showEdgesFound;
        bool _showResult;
        Rgb32Value _searchAreaColor;
        Rgb32Value _searchLinesColor;
        Rgb32Value _searchEdgesColor;
        Rgb32Value _resultColor;
        string _overlayGroupName;
        EdgeOptions _edgeOptions;

        /// <summary>Initializes a new instance of the FindConcentricEdgeOptions class.</summary>
        public FindConcentricEdgeOptions()
            : this(ConcentricRakeDirection.CounterClockwise)
        {
        }

        /// <summary>Initializes a new instance of the FindConcentricEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        public FindConcentricEdgeOptions(ConcentricRakeDirection direction)
            : this(direction, false)
        {
        }

        /// <summary>Initializes a new instance of the FindConcentricEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        public FindConcentricEdgeOptions(ConcentricRakeDirection direction, bool showSearchArea)
            : this(direction, showSearchArea, false)
        {
        }

        /// <summary>Initializes a new instance of the FindConcentricEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        public FindConcentricEdgeOptions(ConcentricRakeDirection direction, bool showSearchArea, bool showSearchLines)
            : this(direction, showSearchArea, showSearchLines, false)
        {
        }

        /// <summary>Initializes a new instance of the FindConcentricEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        /// <param name="showEdgesFound">Enables or disables showing the edges found in an overlay.</param>
        public FindConcentricEdgeOptions(ConcentricRakeDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound)
            : this(direction, showSearchArea, showSearchLines, showEdgesFound, true)
        {
        }

        /// <summary>Initializes a new instance of the FindConcentricEdgeOptions class.</summary>
        /// <param name="direction">The direction used to analyze the ROI for edges.</param>
        /// <param name="showSearchArea">Enables or disables showing the search area in an overlay.</param>
        /// <param name="showSearchLines">Enables or disables showing the search lines in an overlay.</param>
        /// <param name="showEdgesFound">Enables or disables showing the edges found in an overlay.</param>
        /// <param name="showResult">Enables or disables showing the result in an overlay.</param>
        public FindConcentricEdgeOptions(ConcentricRakeDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound, bool showResult)
        {
            // Every shorter constructor funnels here. With no arguments the result is
            // CounterClockwise, with only the result shown.
            _direction = direction;
            _showSearchArea = showSearchArea;
            _showSearchLines = showSearchLines;
            _showEdgesFound = showEdgesFound;
            _showResult = showResult;

            // These are the same default colours as the other find options: green, blue, yellow,
            // red.
            _searchAreaColor = Rgb32Value.GreenColor;
            _searchLinesColor = Rgb32Value.BlueColor;
            _searchEdgesColor = Rgb32Value.YellowColor;
            _resultColor = Rgb32Value.RedColor;
            // The group name starts empty so hashing a fresh instance works, and each instance
            // gets its own EdgeOptions.
            _overlayGroupName = "";
            _edgeOptions = new EdgeOptions();
        }

        /// <summary>
        /// Gets or sets the edge options.
        /// </summary>
        /// <value>
        /// The edge options.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public EdgeOptions EdgeOptions
        {
            get { return _edgeOptions; }
            set
            {
                // Null is rejected so the getter never returns null.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _edgeOptions = value;
            }
        }


        /// <summary>Gets or sets the overlay group name.</summary>
        /// <value>
        /// The overlay group name.
        /// </value>
        public string OverlayGroupName
        {
            get { return _overlayGroupName; }
            set { _overlayGroupName = value; }
        }

        /// <summary>Gets or sets the color used to display the result.</summary>
        /// <value>
        /// The color used to display the result.
        /// </value>
        public Rgb32Value ResultColor
        {
            get { return _resultColor; }
            set { _resultColor = value; }
        }

        /// <summary>Gets or sets the color used to display the edges.</summary>
        /// <value>
        /// The color used to display the edges.
        /// </value>
        public Rgb32Value SearchEdgesColor
        {
            get { return _searchEdgesColor; }
            set { _searchEdgesColor = value; }
        }

        /// <summary>Gets or sets the color used to display the lines.</summary>
        /// <value>
        /// The color used to display the lines.
        /// </value>
        public Rgb32Value SearchLinesColor
        {
            get { return _searchLinesColor; }
            set { _searchLinesColor = value; }
        }

        /// <summary>Gets or sets the color used to display the search area.</summary>
        /// <value>
        /// The color used to display the search area.
        /// </value>
        public Rgb32Value SearchAreaColor
        {
            get { return _searchAreaColor; }
            set { _searchAreaColor = value; }
        }

        /// <summary>Gets or sets a value indicating whether the result should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the result in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowResult
        {
            get { return _showResult; }
            set { _showResult = value; }
        }

        /// <summary>Gets or sets a value indicating whether the edges found should be shown in the overlay.
        /// EdgesFound is only avalilable when using an EdgeOptions other than <c>null</c>.</summary>
        /// <value>
        ///  <c>true</c> if show edges found in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowEdgesFound
        {
            get { return _showEdgesFound; }
            set { _showEdgesFound = value; }
        }

        /// <summary>Gets or sets a value indicating whether the search lines should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the search lines in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowSearchLines
        {
            get { return _showSearchLines; }
            set { _showSearchLines = value; }
        }

        /// <summary>Gets or sets a value indicating whether the search area should be shown in the overlay.</summary>
        /// <value>
        ///  <c>true</c> if show the search area in the overlay; otherwise, <c>false</c>.
        /// </value>
        public bool ShowSearchArea
        {
            get { return _showSearchArea; }
            set { _showSearchArea = value; }
        }

        /// <summary>Gets or sets the rake direction.</summary>
        /// <value>
        /// The rake direction.
        /// </value>
        public ConcentricRakeDirection Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="other">The FindConcentricEdgeOptions to compare to.</param>
        /// <returns>Returns <c>true</c> if the specified FindConcentricEdgeOptions object is equal to this instance.</returns>
        public bool Equals(FindConcentricEdgeOptions other)
        {
            // This covers the same fields as the other find options. EdgeOptions is left out. Keep
            // this list and GetHashCode in step.
            return other != null
                && _direction == other._direction
                && _showSearchArea == other._showSearchArea
                && _showSearchLines == other._showSearchLines
                && _showEdgesFound == other._showEdgesFound
                && _showResult == other._showResult
                && _searchAreaColor == other._searchAreaColor
                && _searchLinesColor == other._searchLinesColor
                && _searchEdgesColor == other._searchEdgesColor
                && _resultColor == other._resultColor
                && _overlayGroupName == other._overlayGroupName;
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns> <c>true</c> if the specified object is equal to this instance; otherwise,<c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match. A foreign object gives false before the cast
            // below can throw.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            FindConcentricEdgeOptions localFindconcentricEdgeOptions = (FindConcentricEdgeOptions)obj;
            return Equals(localFindconcentricEdgeOptions);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // This uses the same XOR of the same fields as Equals, so any field added to one must
            // be added to the other.
            return _direction.GetHashCode()
                ^ _showSearchArea.GetHashCode()
                ^ _showSearchLines.GetHashCode()
                ^ _showEdgesFound.GetHashCode()
                ^ _showResult.GetHashCode()
                ^ _searchAreaColor.GetHashCode()
                ^ _searchLinesColor.GetHashCode()
                ^ _searchEdgesColor.GetHashCode()
                ^ _resultColor.GetHashCode()
                ^ (_overlayGroupName == null ? 0 : _overlayGroupName.GetHashCode());
        }

        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            // Only the direction is shown, so different flag or colour settings give the same
            // text.
            return "FindConcentricEdgeOptions: Direction = " + _direction.ToString();
        }
    }

    /// <summary>
    /// Contains options for fitting a circle to the edges found.
    /// </summary>
    [Serializable]
    public sealed class CircularEdgeFitOptions
    {
        uint _maxPixelRadius;
        double _stepSize;
        RakeProcessType _processType;

        /// <summary>Initializes a new instance of the CircularEdgeFitOptions class.</summary>
        public CircularEdgeFitOptions()
            : this(RakeProcessType.GetFirstEdges)
        {
        }

        /// <summary>Initializes a new instance of the CircularEdgeFitOptions class.</summary>
        /// <param name="processType">Determines how the found edges are processed to find the best fit.</param>
        public CircularEdgeFitOptions(RakeProcessType processType)
        {
            // The default step size is 3, and the default maximum pixel radius is also 3. Both can
            // be changed later through the properties.
            _processType = processType;
            _stepSize = 3;
            _maxPixelRadius = 3;
        }

        /// <summary>Gets or sets the spoke process type.</summary>
        /// <value>
        /// The spoke process type.
        /// </value>
        public RakeProcessType ProcessType
        {
            get { return _processType; }
            set { _processType = value; }
        }

        /// <summary>Gets or sets the max pixel distance allowed for all points located on a spoke.</summary>
        /// <value>
        /// The max pixel distance allowed for all points located on a spoke.
        /// </value>
        public uint MaxPixelRadius
        {
            get { return _maxPixelRadius; }
            set { _maxPixelRadius = value; }
        }

        /// <summary>Gets or sets the stepping size between lines, which is defined as the amount
        /// that the center of image is moved in relation to the center of the region of interest.</summary>
        /// <value>
        /// The stepping size between lines, which is defined as the amount
        /// that the center of image is moved in relation to the center of the region of interest.
        /// </value>
        public double StepSize
        {
            get { return _stepSize; }
            set { _stepSize = value; }
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="other">The CircularEdgeFitOptions to compare to.</param>
        /// <returns>Returns <c>true</c> if the specified CircularEdgeFitOptions object is equal to this instance.</returns>
        public bool Equals(CircularEdgeFitOptions other)
        {
            // The step size is a double and is compared exactly, so 3 and 3.0000001 count as
            // different settings.
            return other != null
                && _stepSize == other._stepSize
                && _maxPixelRadius == other._maxPixelRadius
                && _processType == other._processType;
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns> <c>true</c> if the specified object is equal to this instance; otherwise,<c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match. A foreign object gives false before the cast
            // below can throw.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            CircularEdgeFitOptions localCircularEdgeFitOptions =
                (CircularEdgeFitOptions)obj;
            return Equals(localCircularEdgeFitOptions);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The three fields combined here are the same three that Equals compares.
            return _processType.GetHashCode()
                ^ _maxPixelRadius.GetHashCode()
                ^ _stepSize.GetHashCode();
        }

        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            // String concatenation formats the step size with the current culture, so 1.5 may show
            // as "1,5".
            return "CircularEdgeFitOptions: MaxPixelRadius=" + _maxPixelRadius +
                ", StepSize=" + _stepSize + ", RakeProcessType=" + _processType.ToString();
        }
    }

    /// <summary>
    /// Contains options for fitting concentric edges.
    /// </summary>
    [Serializable]
    public sealed class ConcentricEdgeFitOptions
    {
        uint _maxPixelRadius;
        double _stepSize;
        RakeProcessType _processType;

        /// <summary>Initializes a new instance of the ConcentricEdgeFitOptions class.</summary>
        public ConcentricEdgeFitOptions()
            : this(RakeProcessType.GetFirstEdges)
        {
        }

        /// <summary>Initializes a new instance of the ConcentricEdgeFitOptions class.</summary>
        /// <param name="processType">Determines how the found edges are processed to find the best fit.</param>
        public ConcentricEdgeFitOptions(RakeProcessType processType)
        {
            // These are the same defaults as the circular fit options: step size 3 and maximum
            // pixel radius 3.
            _processType = processType;
            _stepSize = 3;
            _maxPixelRadius = 3;
        }

        /// <summary>Gets or sets the spoke process type.</summary>
        /// <value>
        /// The spoke process type.
        /// </value>
        public RakeProcessType ProcessType
        {
            get { return _processType; }
            set { _processType = value; }
        }

        /// <summary>Gets or sets the max pixel distance allowed for all points located on a spoke.</summary>
        /// <value>
        /// The max pixel distance allowed for all points located on a spoke.
        /// </value>
        public uint MaxPixelRadius
        {
            get { return _maxPixelRadius; }
            set { _maxPixelRadius = value; }
        }

        /// <summary>Gets or sets the stepping size between lines, which is defined as the amount
        /// that the center of image is moved in relation to the center of the region of interest.</summary>
        /// <value>
        /// The stepping size between lines, which is defined as the amount
        /// that the center of image is moved in relation to the center of the region of interest.
        /// </value>
        public double StepSize
        {
            get { return _stepSize; }
            set { _stepSize = value; }
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="other">The ConcentricEdgeFitOptions to compare to.</param>
        /// <returns>Returns <c>true</c> if the specified ConcentricEdgeFitOptions object is equal to this instance.</returns>
        public bool Equals(ConcentricEdgeFitOptions other)
        {
            // The step size is a double and is compared exactly, so 3 and 3.0000001 count as
            // different settings.
            return other != null
                && _stepSize == other._stepSize
                && _maxPixelRadius == other._maxPixelRadius
                && _processType == other._processType;
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns> <c>true</c> if the specified object is equal to this instance; otherwise,<c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match. A foreign object gives false before the cast
            // below can throw.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            ConcentricEdgeFitOptions localconcentricEdgeFitOptions =
                (ConcentricEdgeFitOptions)obj;
            return Equals(localconcentricEdgeFitOptions);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The three fields combined here are the same three that Equals compares.
            return _processType.GetHashCode()
                ^ _maxPixelRadius.GetHashCode()
                ^ _stepSize.GetHashCode();
        }

        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            // String concatenation formats the step size with the current culture, so 1.5 may show
            // as "1,5".
            return "ConcentricEdgeFitOptions: MaxPixelRadius=" + _maxPixelRadius +
                ", StepSize=" + _stepSize + ", RakeProcessType=" + _processType.ToString();
        }
    }

    /// <summary>
    /// Contains options for searching straight edges.
    /// </summary>
    [Serializable]
    public sealed class StraightEdgeOptions
    {
        uint _numberOfLines;
        StraightEdgeSearchMode _searchMode;
        Range _scoreRange;
        double _orientation;
        double _angleRange;
        double _angleTolerance;
        uint _stepSize;
        double _minimumSignalToNoiseRatio;
        double _minimumCoverage;
        uint _houghIterations;

        /// <summary>Initializes a new instance of the StraightEdgeOptions class.</summary>
        public StraightEdgeOptions()
            : this(StraightEdgeSearchMode.BestProjectionEdge)
        {
        }

        /// <summary>Initializes a new instance of the StraightEdgeOptions class.</summary>
        /// <param name="searchMode">The method to use when searching for straight edges.</param>
        public StraightEdgeOptions(StraightEdgeSearchMode searchMode)
            : this(searchMode, 1)
        {
        }

        /// <summary>Initializes a new instance of the StraightEdgeOptions class.</summary>
        /// <param name="searchMode">The method to use when searching for straight edges.</param>
        /// <param name="numberOfLines">The number of lines to find each time.</param>
        [CLSCompliant(false)]
        public StraightEdgeOptions(StraightEdgeSearchMode searchMode, uint numberOfLines)
        {
            // The defaults are a score range of 10 to 1000, orientation 0 and an angle range of 10
            // with a tolerance of 1. The step size is 3, the minimum signal-to-noise ratio is 0,
            // the minimum coverage is 25 percent and there are 5 Hough iterations. The
            // parameterless constructor adds the best-projection mode and one line.
            _numberOfLines = numberOfLines;
            _searchMode = searchMode;
            _scoreRange = new Range(10.0, 1000.0);
            _orientation = 0.0;
            _angleRange = 10.0;
            _angleTolerance = 1.0;
            _stepSize = 3;
            _minimumSignalToNoiseRatio = 0.0;
            _minimumCoverage = 25.0;
            _houghIterations = 5;
        }

        /// <summary>Gets or sets the number of iterations to perform when using the StraightEdgeSearchMode.Hough mode.</summary>
        /// <value>
        /// The number of iterations to perform when using the StraightEdgeSearchMode.Hough mode.
        /// The HoughIterations must be in the range [1 - 16].
        /// </value>
        [CLSCompliant(false)]
        public uint HoughIterations
        {
            get { return _houghIterations; }
            set { _houghIterations = value; }
        }

        /// <summary>Gets or sets the minimum coverage, a percentage of how many line positions contain valid edges.</summary>
        /// <value>
        /// The minimum coverage, a percentage of how many line positions contain valid edges.
        /// </value>
        public double MinimumCoverage
        {
            get { return _minimumCoverage; }
            set { _minimumCoverage = value; }
        }

        /// <summary>Gets or sets the minimum signal/noise ratio required to for each edge to be considered as valid.</summary>
        /// <value>
        /// The minimum signal/noise ratio required to for each edge to be considered as valid.
        /// </value>
        public double MinimumSignalToNoiseRatio
        {
            get { return _minimumSignalToNoiseRatio; }
            set { _minimumSignalToNoiseRatio = value; }
        }

        /// <summary>Gets or sets the stepping size between lines, which is defined as the amount
        /// that the center of image is moved in relation to the center of the region of interest.</summary>
        /// <value>
        /// The stepping size between lines, which is defined as the amount
        /// that the center of image is moved in relation to the center of the region of interest
        /// </value>
        [CLSCompliant(false)]
        public uint StepSize
        {
            get { return _stepSize; }
            set { _stepSize = value; }
        }

        /// <summary>Gets or sets the angular tolerance used to limit the amount of variation the angle can deviate
        /// from the orientation of the straight edges.</summary>
        /// <value>
        /// The angular tolerance used to limit the amount of variation the angle can deviate
        /// from the orientation of the straight edges.
        /// </value>
        public double AngleTolerance
        {
            get { return _angleTolerance; }
            set { _angleTolerance = value; }
        }

        /// <summary>Gets or sets the angular search range.</summary>
        /// <value>
        /// The angular search range.
        /// </value>
        public double AngleRange
        {
            get { return _angleRange; }
            set { _angleRange = value; }
        }

        /// <summary>Gets or sets the angle in degrees of the straight edge in the image.</summary>
        /// <value>
        /// The angle in degrees of the straight edge in the image.
        /// </value>
        public double Orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }

        /// <summary>Gets or sets the desired score range of the edge. The score is the sum of edge strengths of the points of the edge.</summary>
        /// <value>
        /// The desired score range of the edge.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public Range ScoreRange
        {
            get { return _scoreRange; }
            set
            {
                // ReferenceEquals is used so an overloaded == on Range can't affect the null test.
                // Null is refused so hashing and comparing never meet a null range.
                if (object.ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("value");
                }
                _scoreRange = value;
            }
        }

        /// <summary>Gets or sets the straight edge search mode.</summary>
        /// <value>
        /// The straight edge search mode.
        /// </value>
        public StraightEdgeSearchMode SearchMode
        {
            get { return _searchMode; }
            set { _searchMode = value; }
        }

        /// <summary>Gets or sets the number of lines to search and fit in the region interest.</summary>
        /// <value>
        /// The number of lines to search and fit in the region interest.
        /// </value>
        [CLSCompliant(false)]
        public uint NumberOfLines
        {
            get { return _numberOfLines; }
            set { _numberOfLines = value; }
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="other">The StraightEdgeOptions to compare to.</param>
        /// <returns>Returns <c>true</c> if the specified StraightEdgeOptions object is equal to this instance.</returns>
        public bool Equals(StraightEdgeOptions other)
        {
            // The score range is compared with Object.Equals, so the Range type's own equality
            // decides, not reference identity. The doubles are compared exactly, so 1.0 and
            // 1.0000001 count as different settings.
            return other != null
                && _numberOfLines == other._numberOfLines
                && _searchMode == other._searchMode
                && Object.Equals(_scoreRange, other._scoreRange)
                && _orientation == other._orientation
                && _angleRange == other._angleRange
                && _angleTolerance == other._angleTolerance
                && _stepSize == other._stepSize
                && _minimumSignalToNoiseRatio == other._minimumSignalToNoiseRatio
                && _minimumCoverage == other._minimumCoverage
                && _houghIterations == other._houghIterations;
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns> <c>true</c> if the specified object is equal to this instance; otherwise,<c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match. A foreign object gives false before the cast
            // below can throw.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            StraightEdgeOptions localStraightEdgeOptions = (StraightEdgeOptions)obj;
            return Equals(localStraightEdgeOptions);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The fields here match the fields in Equals one for one. The score range can't be
            // null, because the constructor sets it and the setter rejects null.
            return _numberOfLines.GetHashCode()
                ^ _searchMode.GetHashCode()
                ^ _scoreRange.GetHashCode()
                ^ _orientation.GetHashCode()
                ^ _angleRange.GetHashCode()
                ^ _angleTolerance.GetHashCode()
                ^ _stepSize.GetHashCode()
                ^ _minimumSignalToNoiseRatio.GetHashCode()
                ^ _minimumCoverage.GetHashCode()
                ^ _houghIterations.GetHashCode();
        }

        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            // The line count is formatted with the current culture, so the text can differ between
            // machines. Treat it as display text, not as something to parse.
            return "StraightEdgeOptions: SearchMode=" + _searchMode.ToString() +
                ", NumberOfLines=" + _numberOfLines.ToString(CultureInfo.CurrentCulture);
        }
    }


    /// <summary>
    /// Contains information about a straight edge that was found.
    /// </summary>
    [Serializable]
    public sealed class StraightEdgeReportItem
    {
        LineContour _straightEdge;
        LineContour _calibratedStraightEdge;
        double _angle;
        double _calibratedAngle;
        double _score;
        double _straightness;
        double _averageSignalToNoiseRatio;
        bool _calibrationValid;
        System.Collections.ObjectModel.Collection<EdgeInfo> _edgesUsed;

        /// <summary>Initializes a new instance of the StraightEdgeReportItem class.</summary>
        public StraightEdgeReportItem()
        {
            // Both contours and the list start non-null, so Equals, GetHashCode and ToString work
            // on a fresh item without any setup.
            _straightEdge = new LineContour();
            _calibratedStraightEdge = new LineContour();
            _edgesUsed = new System.Collections.ObjectModel.Collection<EdgeInfo>();
        }

        /// <summary>Gets or sets the straight edges information.</summary>
        /// <value>
        /// The straight edges information.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public System.Collections.ObjectModel.Collection<EdgeInfo> EdgesUsed
        {
            // This returns the live list, not a copy. Anything a caller adds or removes changes
            // this item's equality, and it changes the hash whenever the count changes. Don't
            // mutate an item while it is stored as a key in a hashed collection.
            [SuppressMessage("Microsoft.Security", "CA2116:AptcaMethodsShouldOnlyCallAptcaMethods")]
            get { return _edgesUsed; }

            // The setter is internal, so only this assembly can replace the list. Outside callers
            // can still add or remove items through the getter. A null list is rejected, so Count
            // in GetHashCode and the list comparison in Equals always have a list to work on.
            [SuppressMessage("Microsoft.Security", "CA2116:AptcaMethodsShouldOnlyCallAptcaMethods", Justification = "Internal setter used by Framework")]
            internal set
            {
                // ReferenceEquals avoids any overloaded operator, and refusing null keeps the
                // Count used in GetHashCode available.
                if (object.ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("value");
                }
                _edgesUsed = value;
            }
        }

        /// <summary>Gets or sets a value indicating whether straight edge uses a valid calibration. If UseCalibration in CalibrationUsed is
        /// set to False or no calibration info is present, then a value of False is returned. A value of True indicates that the CalibratedContourLine is valid.</summary>
        /// <value>
        ///  <c>true</c> if straight edge uses a valid calibration; otherwise, <c>false</c>.
        /// </value>
        public bool CalibrationValid
        {
            get { return _calibrationValid; }
            set { _calibrationValid = value; }
        }

        /// <summary>Gets or sets the average signal to noise ratio of the straight edge.</summary>
        /// <value>
        /// The average signal to noise ratio of the straight edge.
        /// </value>
        public double AverageSignalToNoiseRatio
        {
            get { return _averageSignalToNoiseRatio; }
            set { _averageSignalToNoiseRatio = value; }
        }

        /// <summary>Gets or sets the straightness of the straight edge.</summary>
        /// <value>
        /// The straightness of the straight edge.
        /// </value>
        public double Straightness
        {
            get { return _straightness; }
            set { _straightness = value; }
        }

        /// <summary>Gets or sets the sum of the edge strengths of all the points on the edge.</summary>
        /// <value>
        /// The sum of the edge strengths of all the points on the edge.
        /// </value>
        public double Score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>Gets or sets the angle of the line.</summary>
        /// <value>
        /// The angle of the line.  The valid range is -180 to 180.
        /// </value>
        public double CalibratedAngle
        {
            get { return _calibratedAngle; }
            set { _calibratedAngle = value; }
        }

        /// <summary>Gets or sets the angle of the line.</summary>
        /// <value>
        /// The angle of the line.  The valid range is -180 to 180.
        /// </value>
        public double Angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        /// <summary>Gets or sets the straight edge used with coordinate-dependent data.</summary>
        /// <value>
        /// The straight edge used with coordinate-dependent data.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public LineContour CalibratedStraightEdge
        {
            get { return _calibratedStraightEdge; }
            set
            {
                // Refusing null keeps GetHashCode and Equals able to use this contour directly.
                if (object.ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("value");
                }
                _calibratedStraightEdge = value;
            }
        }

        /// <summary>Gets or sets the straight edge used with coordinate-independent data.</summary>
        /// <value>
        /// The straight edge used with coordinate-independent data.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public LineContour StraightEdge
        {
            get { return _straightEdge; }
            set
            {
                // Refusing null keeps GetHashCode, Equals and ToString able to use this contour
                // directly.
                if (object.ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("value");
                }
                _straightEdge = value;
            }
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="other">The StraightEdgeReportItem to compare to.</param>
        /// <returns>Returns <c>true</c> if the specified StraightEdgeReportItem object is equal to this instance.</returns>
        public bool Equals(StraightEdgeReportItem other)
        {
            // Both line contours go through Object.Equals, so their own equality decides. The
            // doubles must match exactly.
            return other != null
                && Object.Equals(_straightEdge, other._straightEdge)
                && Object.Equals(_calibratedStraightEdge, other._calibratedStraightEdge)
                && _angle == other._angle
                && _calibratedAngle == other._calibratedAngle
                && _score == other._score
                && _straightness == other._straightness
                && _averageSignalToNoiseRatio == other._averageSignalToNoiseRatio
                && _calibrationValid == other._calibrationValid
                && Utilities.CollectionsEqual<EdgeInfo>(_edgesUsed, other._edgesUsed);
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns> <c>true</c> if the specified object is equal to this instance; otherwise,<c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match. A foreign object gives false before the cast
            // below can throw.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            StraightEdgeReportItem localStraightEdgeReportItem = (StraightEdgeReportItem)obj;
            return Equals(localStraightEdgeReportItem);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return _straightEdge.GetHashCode()
                ^ _calibratedStraightEdge.GetHashCode()
                ^ _angle.GetHashCode()
                ^ _calibratedAngle.GetHashCode()
                ^ _score.GetHashCode()
                ^ _straightness.GetHashCode()
                ^ _averageSignalToNoiseRatio.GetHashCode()
                ^ _calibrationValid.GetHashCode()
                ^ _edgesUsed.Count.GetHashCode();
        }
        
        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            // The score is formatted with the current culture. A score of 12.5 can show as "12,5"
            // on some machines.
            return "StraightEdgeReportItem: StraightEdge=" + _straightEdge.ToString() +
                ", Score=" + _score.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Contains information about a circular edge that was found.
    /// </summary>
    [Serializable]
    public sealed class FindCircularEdgeReport
    {
        PointContour _centerCalibrated;
        PointContour _center;
        double _radiusCalibrated;
        double _radius;
        double _roundness;
        double _avgStrength;
        double _avgSNR;
        bool _circleFound;

        /// <summary>Initializes a new instance of the FindCircularEdgeReport class.</summary>
        public FindCircularEdgeReport()
        {
            // Both centres start non-null, so Equals can call the centre's own Equals and ToString
            // can format it without a null check.
            _centerCalibrated = new PointContour();
            _center = new PointContour();
        }

        /// <summary>Gets or sets the center of the circular edge.</summary>
        /// <value>
        /// The center of the circular edge.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public PointContour Center
        {
            get { return _center; }
            set
            {
                // Refusing null keeps the direct calls in Equals, GetHashCode and ToString from
                // throwing.
                if (object.ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("value");
                }
                _center = value;
            }
        }

        /// <summary>Gets or sets the center of the calibrated circular edge.</summary>
        /// <value>
        /// The center of the calibrated circular edge.
        /// </value>
        /// <exception cref="ArgumentNullException">value is a null reference (Nothing).</exception>
        public PointContour CenterCalibrated
        {
            get { return _centerCalibrated; }
            set
            {
                // Refusing null keeps the direct calls in Equals, GetHashCode and ToString from
                // throwing.
                if (object.ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("value");
                }
                _centerCalibrated = value;
            }
        }

        /// <summary>Gets or sets the radius of the desired circle.</summary>
        /// <value>
        /// The radius of the desired circle.
        /// </value>
        public double Radius
        {
            get { return _radius; }
            set { _radius = value; }
        }

        /// <summary>Gets or sets the radius of the calibrated circular edge.</summary>
        /// <value>
        /// The radius of the calibrated circular edge.
        /// </value>
        public double RadiusCalibrated
        {
            get { return _radiusCalibrated; }
            set { _radiusCalibrated = value; }
        }

        /// <summary>Gets or sets the average signal to noise ratio of the circular edge.</summary>
        /// <value>
        /// The average signal to noise ratio of the circular edge.
        /// </value>
        public double AvgSNR
        {
            get { return _avgSNR; }
            set { _avgSNR = value; }
        }

        /// <summary>Gets or sets the average strength of the circular edge.</summary>
        /// <value>
        /// The average strength of the circular edge.
        /// </value>
        public double AvgStrength
        {
            get { return _avgStrength; }
            set { _avgStrength = value; }
        }

        /// <summary>Gets or sets the roundness of the circular edge.</summary>
        /// <value>
        /// The roundness of the circular edge.
        /// </value>
        public double Roundness
        {
            get { return _roundness; }
            set { _roundness = value; }
        }

        /// <summary>Gets or sets a value indicating whether one or more circular edges was found.</summary>
        /// <value>
        ///  <c>true</c> if a circle edge was found; otherwise, <c>false</c>.
        /// </value>
        public bool CircleFound
        {
            get { return _circleFound; }
            set { _circleFound = value; }
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="other">The FindCircularEdgeReport to compare to.</param>
        /// <returns>Returns <c>true</c> if the specified FindCircularEdgeReport object is equal to this instance.</returns>
        public bool Equals(FindCircularEdgeReport other)
        {
            // The circle flag, both centres, both radii, the roundness, the SNR and the strength
            // are compared.
            // The centres use PointContour's own Equals, and the constructor and setters keep both
            // centres non-null.
            return other != null
                && _circleFound == other._circleFound
                && _center.Equals(other._center)
                && _centerCalibrated.Equals(other._centerCalibrated)
                && _radius == other._radius
                && _radiusCalibrated == other._radiusCalibrated
                && _roundness == other._roundness
                && _avgSNR == other._avgSNR
                && _avgStrength == other._avgStrength;
        }

        /// <overloads><summary>Determines whether the specified object value equals this instance.</summary></overloads>
        /// <summary>Determines whether the specified object value equals this instance.</summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns> <c>true</c> if the specified object is equal to this instance; otherwise,<c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // The exact runtime type must match. A foreign object gives false before the cast
            // below can throw.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            FindCircularEdgeReport localfindCircularEdgeReport = (FindCircularEdgeReport)obj;
            return Equals(localfindCircularEdgeReport);
        }

        /// <summary>Returns the hash code for this instance.</summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // The centres can't be null here because the constructor creates them and the setters
            // refuse null.
            return _center.GetHashCode()
                ^ _centerCalibrated.GetHashCode()
                ^ _radius.GetHashCode()
                ^ _radiusCalibrated.GetHashCode()
                ^ _roundness.GetHashCode()
                ^ _avgStrength.GetHashCode()
                ^ _avgSNR.GetHashCode();
        }

        /// <summary>Returns a string that describes this instance.</summary>
        /// <returns>A string that describes this instance.</returns>
        public override string ToString()
        {
            // String concatenation formats the doubles with the current culture, so the decimal
            // separator in this text depends on the machine.
            return "FindCircularEdgeReport: Center=" + _center.ToString() + ", Radius=" +
                _radius + ", CenterCalibrated=" + _centerCalibrated.ToString() +
                ", RadiusCalibrated=" + _radiusCalibrated +
                ", AvgStrength=" + _avgStrength + ", AvgSNR=" + _avgSNR;
        }
    }
}
