using System;
namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    ///  Parameters for the Find Transform RectsOptions function.
    /// </summary>
    [Serializable]
    public sealed class FindTransformRectsOptions
    {
        /// <summary>
        /// Same layout as FindTransformRectOptions, but with separate edge and straight-edge
        /// options for the primary and secondary reference edges.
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

        private EdgeOptions _primaryEdgeOptions;
        private EdgeOptions _secondaryEdgeOptions;
        private StraightEdgeOptions _primaryStraightEdgeOptions;
        private StraightEdgeOptions _secondaryStraightEdgeOptions;

        #region Public Methods
        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectsOptions()
            : this(FindReferenceDirection.LeftToRightDirect)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectsOptions(FindReferenceDirection direction)
            : this(direction, false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectsOptions(FindReferenceDirection direction, bool showSearchArea)
            : this(direction, showSearchArea, false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectsOptions(FindReferenceDirection direction, bool showSearchArea, bool showSearchLines)
            : this(direction, showSearchArea, showSearchLines, false)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectsOptions(FindReferenceDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound)
            : this(direction, showSearchArea, showSearchLines, showEdgesFound, true)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public FindTransformRectsOptions(FindReferenceDirection direction, bool showSearchArea, bool showSearchLines, bool showEdgesFound, bool showResult)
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

            // Four separate option objects, so tuning the primary edge leaves the secondary edge
            // unchanged.
            _primaryEdgeOptions = new EdgeOptions();
            _secondaryEdgeOptions = new EdgeOptions();
            _primaryStraightEdgeOptions = new StraightEdgeOptions();
            _secondaryStraightEdgeOptions = new StraightEdgeOptions();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Specifies the straight edge options used to find secondary edges in the search area.
        /// </summary>
        public StraightEdgeOptions SecondaryStraightEdgeOptions
        {
            get
            {
                return _secondaryStraightEdgeOptions;
            }
            set
            {
                // Null is rejected because Equals and GetHashCode dereference all four option
                // fields.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _secondaryStraightEdgeOptions = value;
            }
        }

        /// <summary>
        /// Specifies the straight edge options used to find primary edges in search area.
        /// </summary>
        public StraightEdgeOptions PrimaryStraightEdgeOptions
        {
            get
            {
                return _primaryStraightEdgeOptions;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _primaryStraightEdgeOptions = value;
            }
        }

        /// <summary>
        /// Specifies the options used to find the edges for the secondary reference edge.
        /// </summary>
        public EdgeOptions SecondaryEdgeOptions
        {
            get
            {
                return _secondaryEdgeOptions;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _secondaryEdgeOptions = value;
            }
        }

        /// <summary>
        /// Specifies the options used to find the edges for the primary reference edge.
        /// </summary>
        public EdgeOptions PrimaryEdgeOptions
        {
            get
            {
                return _primaryEdgeOptions;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _primaryEdgeOptions = value;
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
        /// Returns a boolean value indicating whether the FindTransformRectsOptions is equal to the one specified.
        /// </summary>
        public bool Equals(FindTransformRectsOptions other)
        {
            // The primary and secondary options are compared position by position, so swapping
            // primary and secondary makes two instances unequal.
            return (other != null)
                && (_direction == other._direction)
                && (_showSearchArea == other._showSearchArea)
                && (_showSearchLines == other._showSearchLines)
                && (_showEdgesFound == other._showEdgesFound)
                && (_showResult == other._showResult)
                && (_searchAreaColor == other._searchAreaColor)
                && (_searchLinesColor == other._searchLinesColor)
                && (_searchEdgesColor == other._searchEdgesColor)
                && (_resultColor == other._resultColor)
                && (_overlayGroupName == other._overlayGroupName)
                && Equals(_primaryEdgeOptions, other._primaryEdgeOptions)
                && Equals(_secondaryEdgeOptions, other._secondaryEdgeOptions)
                && Equals(_primaryStraightEdgeOptions, other._primaryStraightEdgeOptions)
                && Equals(_secondaryStraightEdgeOptions, other._secondaryStraightEdgeOptions);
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
                FindTransformRectsOptions other = (FindTransformRectsOptions)obj;
                return Equals(other);
            }
        }

        /// <summary>
        /// Returns the string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            // Only the direction is printed, so the text does not distinguish instances that
            // differ in colors, flags or options.
            return "FindTransformRectsOptions: Direction=" + _direction.ToString();
        }

        /// <summary>
        /// Calculates the instance hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of all the fields; the two EdgeOptions with equal values cancel in the hash, and
            // so do the two StraightEdgeOptions, so such instances hash alike.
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
                ^ _primaryEdgeOptions.GetHashCode()
                ^ _secondaryEdgeOptions.GetHashCode()
                ^ _primaryStraightEdgeOptions.GetHashCode()
                ^ _secondaryStraightEdgeOptions.GetHashCode();
        }
        #endregion
    }
}
