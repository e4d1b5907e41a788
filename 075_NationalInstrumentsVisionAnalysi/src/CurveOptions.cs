using System;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains options for the extract curves method.
    /// </summary>
    [Serializable]
    public sealed class CurveOptions
    {
        /// <summary>
        /// Every field feeds Equals and GetHashCode, so a new field has to be added to both.
        /// </summary>
        private ExtractionMode _extractionMode;
        private int _threshold;
        private EdgeFilterSize _filterSize;
        private int _minimumLength;
        private int _rowStepSize;
        private int _columnStepSize;
        private int _maximumEndPointGap;
        private bool _onlyClosed;
        private bool _subpixelAccuracy;

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOptions"/> class.
        /// </summary>
        public CurveOptions()
              : this(false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOptions"/> class.
        /// </summary>
        /// <param name="onlyClosed">
        /// Indicates whether the returned curves are only curves that return to their starting points.
        /// </param>
        public CurveOptions(bool onlyClosed)
              : this(onlyClosed, ExtractionMode.NormalImage)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOptions"/> class.
        /// </summary>
        /// <param name="onlyClosed">
        /// Indicates whether the returned curves are only curves that return to their starting points.
        /// </param>
        /// <param name="extractionMode">The extraction mode for the analysis method.</param>
        public CurveOptions(bool onlyClosed, ExtractionMode extractionMode)
              : this(onlyClosed, extractionMode, EdgeFilterSize.Normal)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOptions"/> class.
        /// </summary>
        /// <param name="onlyClosed">
        /// Indicates whether the returned curves are only curves that return to their starting points.
        /// </param>
        /// <param name="extractionMode">The extraction mode for the analysis method.</param>
        /// <param name="filterSize">
        /// The filter level to use for the analysis method. This parameter sets the size of the filter.
        /// </param>
        public CurveOptions(bool onlyClosed, ExtractionMode extractionMode, EdgeFilterSize filterSize)
           : this(onlyClosed, extractionMode, filterSize, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOptions"/> class.
        /// </summary>
        /// <param name="onlyClosed">
        /// Indicates whether the returned curves are only curves that return to their starting points.
        /// </param>
        /// <param name="extractionMode">The extraction mode for the analysis method.</param>
        /// <param name="filterSize">
        /// The filter level to use for the analysis method. This parameter sets the size of the filter.
        /// </param>
        /// <param name="subpixelAccuracy">
        /// Determines whether to calculate the coordinates of the curve points with subpixel accuracy.
        /// </param>
        public CurveOptions(bool onlyClosed, ExtractionMode extractionMode, EdgeFilterSize filterSize, bool subpixelAccuracy)
        {
            // These four values come from the caller; the five numeric settings below are fixed
            // defaults.
            _onlyClosed = onlyClosed;
            _subpixelAccuracy = subpixelAccuracy;

            _extractionMode = extractionMode;
            _filterSize = filterSize;

            // These defaults are duplicated nowhere else in this class, but the nine-argument
            // constructor does not use them. Changing a default here only affects the shorter
            // constructors.
            _threshold = 75;
            _rowStepSize = 15;
            _columnStepSize = 15;
            _maximumEndPointGap = 10;
            _minimumLength = 25;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveOptions"/> class.
        /// </summary>
        /// <param name="onlyClosed">
        /// Indicates whether the returned curves are only curves that return to their starting points.
        /// </param>
        /// <param name="extractionMode">The extraction mode for the analysis method.</param>
        /// <param name="filterSize">
        /// The filter level to use for the analysis method. This parameter sets the size of the filter.
        /// </param>
        /// <param name="subpixelAccuracy">
        /// Determines whether to calculate the coordinates of the curve points with subpixel accuracy.
        /// </param>
        /// <param name="threshold">
        /// Edge threshold value that determines whether a point located on an edge is a 
        /// valid point. The valid range of values is from 0 to 255.
        /// </param>
        /// <param name="rowStepSize">
        /// Number of pixels between each row in the image that is analyzed to find 
        /// curve points. The valid range of a row step size value is from 1 to the 
        /// height of the image.
        /// </param>
        /// <param name="colStepSize">
        /// Number of pixels between each column in the image that is analyzed to find 
        /// curve points. The valid range of a column step size value is from 1 to the 
        /// width of the image.
        /// </param>
        /// <param name="maximumEndPointGap">
        /// Maximum gap between two curve points for two connecting curves to be considered 
        /// as one and the same. The valid range of values for a maximum end point gap 
        /// value is from 0 to the largest integer.
        /// </param>
        /// <param name="minimumLength">
        /// Length below which a curve is considered noise and rejected.
        /// </param>
        public CurveOptions(bool onlyClosed, ExtractionMode extractionMode, EdgeFilterSize filterSize, bool subpixelAccuracy, int threshold, int rowStepSize, int colStepSize, int maximumEndPointGap, int minimumLength)
        {
            // Every value is stored as given; none of the ranges described in the parameter docs
            // is enforced here.
            _onlyClosed = onlyClosed;
            _subpixelAccuracy = subpixelAccuracy;

            _extractionMode = extractionMode;
            _filterSize = filterSize;

            _threshold = threshold;
            _rowStepSize = rowStepSize;
            _columnStepSize = colStepSize;
            _maximumEndPointGap = maximumEndPointGap;
            _minimumLength = minimumLength;
        }

        /// <summary>
        /// Gets or sets a value determining whether to perform edge detectionon an image 
        /// that has subpixel accuracy.
        /// </summary>
        /// <remarks>
        /// <para>The coordinates of the curve points are calculated with subpixel accuracy.</para> 
        /// </remarks>
        public bool SubpixelAccuracy
        {
            get
            {
                return _subpixelAccuracy;
            }

            set
            {
                _subpixelAccuracy = value;
            }
        }

        /// <summary>
        /// Gets or sets a value determining whether the returned curves are only curves that return to their 
        /// starting points.
        /// </summary>
        public bool OnlyClosed
        {
            get
            {
                return _onlyClosed;
            }

            set
            {
                _onlyClosed = value;
            }
        }

        /// <summary>
        /// Gets or sets the maximum gap in pixels between two curve points for two connecting 
        /// curves to be considered as one and the same.
        /// </summary>
        /// <remarks>
        /// <para>The valid range of values for a maximum end point gap value is from 0 to 
        /// the largest integer.</para>
        /// </remarks>
        public int MaximumEndPointGap
        {
            get
            {
                return _maximumEndPointGap;
            }

            // Any int is stored, including negatives, despite the range given in the remarks.
            set
            {
                _maximumEndPointGap = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of pixels between each column in the image that is analyzed to find curve points. 
        /// </summary>
        /// <remarks>The valid range of a column step size value is from 1 to the width of the image.</remarks>
        public int ColumnStepSize
        {
            get
            {
                return _columnStepSize;
            }

            // Any int is stored, including 0 and negatives; no range is enforced in this class.
            set
            {
                _columnStepSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of pixels between each row in the image that is analyzed to find curve points. 
        /// </summary>
        /// <remarks>The valid range of a row step size value is from 1 to the height of the image.</remarks>
        public int RowStepSize
        {
            get
            {
                return _rowStepSize;
            }

            // Any int is stored, including 0 and negatives; no range is enforced in this class.
            set
            {
                _rowStepSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum pixel length of a curve to be extracted.
        /// </summary>
        public int MinimumLength
        {
            get
            {
                return _minimumLength;
            }

            set
            {
                _minimumLength = value;
            }
        }

        /// <summary>
        /// Gets or sets the filter level to use for edge detection. This parameter sets the size of the filter.
        /// </summary>
        public EdgeFilterSize FilterSize
        {
            get
            {
                return _filterSize;
            }

            set
            {
                _filterSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the edge threshold value above which a point located on an edge is a 
        /// valid point. 
        /// </summary>
        /// <remarks>
        /// <para>Only consider pixels for edge analysis if the gradient magnitude of the pixel, which is a 
        /// measure of how drastically the pixel value changes compared to its neighbourhood, is at least this high.</para>
        /// <para>Specify values for this parameter in the range of 0 to 255.</para>
        /// </remarks>
        public int Threshold
        {
            get
            {
                return _threshold;
            }

            // Any int is stored, including values outside the range in the remarks; nothing is
            // clamped here.
            set
            {
                _threshold = value;
            }
        }

        /// <summary>
        /// Gets or sets the extraction mode for the analysis method.
        /// </summary>
        /// <remarks>
        /// <para>The default mode is <see cref="ExtractionMode.NormalImage"/>, which you can use with noninverted light objects on dark 
        /// backgrounds or inverted dark objects on light backgrounds. For brightly lit objects on dark backgrounds, 
        /// use <see cref="ExtractionMode.HighEdgeStrength"/> to isolate those bright objects by masking out parts of the image with only small 
        /// features. Use <see cref="ExtractionMode.RegularEdgeStrength"/> with dark light objects on a brightly lit background to isolate the 
        /// dark objects.</para>
        /// </remarks>
        public ExtractionMode ExtractionMode
        {
            get
            {
                return _extractionMode;
            }

            set
            {
                _extractionMode = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="CurveOptions"/> object is equal to another <see cref="CurveOptions"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="CurveOptions"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(CurveOptions other)
        {
            // All nine settings take part in equality, although ToString prints only three of
            // them.
            return other != null &&
                _extractionMode == other._extractionMode &&
                _threshold == other._threshold &&
                _filterSize == other._filterSize &&
                _minimumLength == other._minimumLength &&
                _rowStepSize == other._rowStepSize &&
                _columnStepSize == other._columnStepSize &&
                _maximumEndPointGap == other._maximumEndPointGap &&
                _onlyClosed == other._onlyClosed &&
                _subpixelAccuracy == other._subpixelAccuracy;
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise,
        /// <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // If run-time types are not exactly the same, return false.
            if (obj == null || obj.GetType() != GetType())
            {
                return false;
            }

            CurveOptions other = (CurveOptions)obj;
            return Equals(other);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>
        /// Returns the object containing the hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // Row and column steps both default to 15 and cancel under XOR (15 ^ 15 = 0), so equal
            // step sizes add nothing to the hash.
            return _extractionMode.GetHashCode() ^
                _threshold.GetHashCode() ^
                _filterSize.GetHashCode() ^
                _minimumLength.GetHashCode() ^
                _rowStepSize.GetHashCode() ^
                _columnStepSize.GetHashCode() ^
                _maximumEndPointGap.GetHashCode() ^
                _onlyClosed.GetHashCode() ^
                _subpixelAccuracy.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only OnlyClosed, ExtractionMode and FilterSize are printed, so options that print
            // the same can differ in threshold, steps, gap, length or subpixel accuracy.
            return "CurveOptions: OnlyClosed=" + _onlyClosed + ", ExtractionMode=" + _extractionMode + ", FilterSize=" + _filterSize;
        }
    }
}
