using System;
namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Parameters for the Find Transform RectOptions function.
    /// </summary>
    [Serializable]
    public sealed class FindTransformRectOptions
    {

        /// <summary>
        /// The parameterless constructor sets LeftToRightDirect, no overlays except the result, and
        /// green, blue, yellow and red for area, lines, edges and result.
        /// </summary>
        private FindReferenceDirection _direction;

        private bool _showSearchArea;
        private bool _showSearchLines;
        private bool _showEdgesFound;
        private bool _showResult;

        private Rgb32Value _searchAreaColor;
        private Rgb32Value _searchLinesColor;
        private Rgb32Value _searchEdgesColor;
        private Rgb32Value _resultColor;
        private string _overlayGroupName;

        private EdgeOptions _edgeOptions;
        private StraightEdgeOptions _straightEdgeOptions;

        #region Public Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectOptions()
            : this(FindReferenceDirection.LeftToRightDirect)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectOptions(FindReferenceDirection direction)
            : this(direction, false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectOptions(FindReferenceDirection direction, bool showSearchArea)
            : this(direction, showSearchArea, false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectOptions(FindReferenceDirection direction, bool showSearchArea, bool showSearchLines)
            : this(direction, showSearchArea, showSearchLines, false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectOptions(FindReferenceDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound)
            : this(direction, showSearchArea, showSearchLines, showEdgesFound, true)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectOptions(FindReferenceDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound, bool showResult)
        {
            _direction = direction;
            _showSearchArea = showSearchArea;
            _showSearchLines = showSearchLines;
            _showEdgesFound = showEdgesFound;
            _showResult = showResult;

            _searchAreaColor = Rgb32Value.GreenColor;
            _searchLinesColor = Rgb32Value.BlueColor;
            _searchEdgesColor = Rgb32Value.YellowColor;
            _resultColor = Rgb32Value.RedColor;
            // An empty name by default; GetHashCode also accepts a null set later through the
            // property.
            _overlayGroupName = "";

            // Fresh option objects per instance, so changing one instance's options never changes
            // another's.
            _edgeOptions = new EdgeOptions();
            _straightEdgeOptions = new StraightEdgeOptions();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Specifies the straight edge options used to find edges in the search area.
        /// </summary>
        public StraightEdgeOptions StraightEdgeOptions
        {
            get
            {
                return _straightEdgeOptions;
            }
            set
            {
                // Null is rejected because Equals and GetHashCode dereference these option fields.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _straightEdgeOptions = value;
            }
        }

        /// <summary>
        /// Specifies the edge options to find the edges in the search area.
        /// </summary>
        public EdgeOptions EdgeOptions
        {
            get
            {
                return _edgeOptions;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _edgeOptions = value;
            }
        }

        /// <summary>
        /// Specifies the name of the Overlay Area that will receive debugging information.
        /// </summary>
        public string OverlayGroupName
        {
            get
            {
                return _overlayGroupName;
            }
            set
            {
                _overlayGroupName = value;
            }
        }

        /// <summary>
        /// Specifies the color of the result rectangle when debugging output is shown.
        /// </summary>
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
        /// Specifies the color of the edges found when debugging output is shown.
        /// </summary>
        public Rgb32Value SearchEdgesColor
        {
            get
            {
                return _searchEdgesColor;
            }
            set
            {
                _searchEdgesColor = value;
            }
        }

        /// <summary>
        /// Specifies the color of the search lines when debugging output is shown.
        /// </summary>
        public Rgb32Value SearchLinesColor
        {
            get
            {
                return _searchLinesColor;
            }
            set
            {
                _searchLinesColor = value;
            }
        }

        /// <summary>
        /// Specifies the color of the search area when debugging output is shown.
        /// </summary>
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
        /// Specifies whether the result rectangle should be shown when debugging output is shown.
        /// </summary>
        public bool ShowResult
        {
            get
            {
                return _showResult;
            }
            set
            {
                _showResult = value;
            }
        }

        /// <summary>
        /// Specifies whether the edges found should be shown when debugging output is shown.
        /// </summary>
        public bool ShowEdgesFound
        {
            get
            {
                return _showEdgesFound;
            }
            set
            {
                _showEdgesFound = value;
            }
        }

        /// <summary>
        /// Specifies whether the search lines should be shown when debugging output is shown.
        /// </summary>
        public bool ShowSearchLines
        {
            get
            {
                return _showSearchLines;
            }
            set
            {
                _showSearchLines = value;
            }
        }

        /// <summary>
        /// Specifies whether the search areas should be shown when debugging output is shown.
        /// </summary>
        public bool ShowSearchArea
        {
            get
            {
                return _showSearchArea;
            }
            set
            {
                _showSearchArea = value;
            }
        }

        /// <summary>
        /// Specifies the search direction.
        /// </summary>
        public FindReferenceDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the FindTransformRectOptions is equal to the one specified.
        /// </summary>
        public bool Equals(FindTransformRectOptions other)
        {
            // The colors are compared with ==, so this relies on Rgb32Value's equality operator;
            // nested options go through static object.Equals, which uses their own Equals
            // override.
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
                && _overlayGroupName == other._overlayGroupName
                && Equals(_edgeOptions, other._edgeOptions)
                && Equals(_straightEdgeOptions, other._straightEdgeOptions);
        }

        /// <summary>
        /// Compares two objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else if (obj.GetType() != GetType())
            {
                return false;
            }
            else
            {
                FindTransformRectOptions other = (FindTransformRectOptions)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            // Only the direction is printed; two instances with different colors or options print
            // the same text.
            return "FindTransformRectOptions: Direction=" + _direction.ToString();
        }

        /// <summary>
        /// Calculates the instance hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Every field compared in Equals also feeds the hash, so changing a field after the
            // object is used as a dictionary key loses it.
            return _direction.GetHashCode()
                ^ _showSearchArea.GetHashCode()
                ^ _showSearchLines.GetHashCode()
                ^ _showEdgesFound.GetHashCode()
                ^ _showResult.GetHashCode()
                ^ _searchAreaColor.GetHashCode()
                ^ _searchLinesColor.GetHashCode()
                ^ _searchEdgesColor.GetHashCode()
                ^ _resultColor.GetHashCode()
                ^ (_overlayGroupName == null ? 0 : _overlayGroupName.GetHashCode())
                ^ _edgeOptions.GetHashCode()
                ^ _straightEdgeOptions.GetHashCode();
        }
        #endregion
    }
}
