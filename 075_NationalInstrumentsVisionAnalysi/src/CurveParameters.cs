namespace NationalInstruments.Vision.Analysis
{
    using System;
    /// <summary>
    /// Service class for <see cref="Algorithms.ExtractCurvesBitmap"/> method. Encapsulates parameters for 
    /// extracting curves from a binary image and controls such features as threshold level and 
    /// edge filter size.
    /// </summary>
    [Serializable]
    public sealed class CurveParameters
    {
        /// <summary>
        /// There are no range checks on any of these fields. The setters store any value they are
        /// given.
        /// </summary>
        private ExtractionMode _extractionMode;
        private int _threshold;
        private EdgeFilterSize _filterSize;
        private int _minimumLength;
        private int _searchStepSize;
        private int _maximumEndPointGap;
        private bool _subpixelAccuracy;

        /// <summary>
        /// Creates a default 
        /// <see cref="CurveParameters"/> object.
        /// </summary>
        public CurveParameters() : this(ExtractionMode.NormalImage) 
        {
        }

        /// <summary>
        /// Creates a 
        /// <see cref="CurveParameters"/> object 
        /// with the specified extraction mode.
        /// </summary>
        /// <param name="extractionMode">
        /// An 
        /// <see cref="ExtractionMode"/> 
        /// that specifies the characteristics of the image.
        /// </param>
        public CurveParameters(ExtractionMode extractionMode) : this(extractionMode, EdgeFilterSize.Normal) 
        {
        }

        /// <summary>
        /// Creates a 
        /// <see cref="CurveParameters"/> object 
        /// with the specified extraction mode.
        /// </summary>
        /// <param name="extractionMode">
        /// An 
        /// <see cref="ExtractionMode"/> 
        /// that specifies the characteristics of the image.
        /// </param>
        /// <param name="filterSize">
        /// An 
        /// <see cref="EdgeFilterSize"/> 
        /// that specifies the size of the filter for edge detection.
        /// </param>
        public CurveParameters(ExtractionMode extractionMode, EdgeFilterSize filterSize) : this(extractionMode, filterSize, true) 
        {
        }

        /// <summary>
        /// Creates a 
        /// <see cref="CurveParameters"/> object 
        /// with the specified extraction mode.
        /// </summary>
        /// <param name="extractionMode">
        /// An 
        /// <see cref="ExtractionMode"/> 
        /// that specifies the characteristics of the image.
        /// </param>
        /// <param name="filterSize">
        /// An 
        /// <see cref="EdgeFilterSize"/> 
        /// that specifies the size of the filter for edge detection.
        /// </param>
        /// <param name="subpixelAccuracy">
        /// <see langword="true"/> if subpixel accuracy mode is enabled; 
        /// otherwise, <see langword="false"/> .
        /// </param>
        public CurveParameters(ExtractionMode extractionMode, EdgeFilterSize filterSize, bool subpixelAccuracy) 
            : this(extractionMode, 75, filterSize, 25, 15, 10, subpixelAccuracy) 
        {
        }

        /// <summary>
        /// Creates a 
        /// <see cref="CurveParameters"/> object 
        /// with the specified extraction mode.
        /// </summary>
        /// <param name="extractionMode">
        /// An 
        /// <see cref="ExtractionMode"/> 
        /// that specifies the characteristics of the image.
        /// </param>
        /// <param name="threshold">
        /// An <see langword="int" /> that specifies the minimum gray level of a point that belongs to a curve.
        /// </param>
        /// <param name="filterSize">
        /// An 
        /// <see cref="EdgeFilterSize"/> 
        /// that specifies the size of the filter for edge detection.
        /// </param>
        /// <param name="minimumLength">An <see langword="int" /> that specifies the minimum acceptable length of a curve.</param>
        /// <param name="searchStepSize">
        /// A <see langword="int" /> that specifies the distance to the next end point to search for
        /// when trying to close a gap between two segments or to extend a segment. A last option used is to consider
        /// the algorithm increasing the distance between search steps by 1 pixel until it reaches the smaller between the distance
        /// to the next end point. If a segment end point is in the middle of a T, the algorithm tries to continue the
        /// segment instead of searching for a closing or an extension. Allowing a higher step size helps to detect
        /// segments separated by a small gap, but might increase mistakes with a very noisy image.
        /// </param>
        /// <param name="maximumEndPointGap">An <see langword="int" /> that specifies the maximum gap allowed between two segment ends that are considered
        /// part of the same segment when the segments are extended or joined. The algorithm uses this value to
        /// determine gaps and extensions in segments.</param>
        /// <param name="subpixelAccuracy">
        /// <see langword="true"/> if subpixel accuracy mode is enabled; 
        /// otherwise, <see langword="false"/> .
        /// </param>
        public CurveParameters(ExtractionMode extractionMode, int threshold, EdgeFilterSize filterSize, int minimumLength, int searchStepSize, int maximumEndPointGap, bool subpixelAccuracy)
        {
            // Assignment order has no effect, because each field is independent.
            _subpixelAccuracy = subpixelAccuracy;
            _extractionMode = extractionMode;
            _filterSize = filterSize;
            _threshold = threshold;
            _searchStepSize = searchStepSize;
            _maximumEndPointGap = maximumEndPointGap;
            _minimumLength = minimumLength;
        }


        /// <summary>
        /// Gets or sets a <see langword="bool" />
        /// that specifies whether or not the subpixel accuracy mode is enabled.
        /// </summary>
        /// <value>A <see langword="bool" />
        /// that specifies whether or not the subpixel accuracy mode is enabled.</value>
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
        /// Gets or sets an <see langword="int" /> that specifies the maximum gap allowed between two segment ends
        /// that are considered
        /// part of the same segment when the segments are extended or joined. The algorithm uses this value to
        /// determine gaps and extensions in segments.
        /// </summary>
        /// <value>An <see langword="int" /> that specifies the maximum gap allowed between two segment ends
        /// that are considered
        /// part of the same segment when the segments are extended or joined.</value>
        public int MaximumEndPointGap
        {
            get
            {
                return _maximumEndPointGap;
            }

            set
            {
                _maximumEndPointGap = value;
            }
        }

        /// <summary>
        /// Gets or sets an <see langword="int" />
        /// that specifies the distance to the next end point to search for
        /// when trying to close a gap between two segments or to extend a segment. A last option used is to consider
        /// the algorithm increasing the distance between search steps by 1 pixel until it reaches the smaller between the distance
        /// to the next end point. If a segment end point is in the middle of a T, the algorithm tries to continue the
        /// segment instead of searching for a closing or an extension. Allowing a higher step size helps to detect
        /// segments separated by a small gap, but might increase mistakes with a very noisy image.
        /// </summary>
        /// <value>An <see langword="int" />
        /// that specifies the distance to the next end point to search for
        /// when trying to close a gap between two segments or to extend a segment.</value>
        public int SearchStepSize
        {
            get
            {
                return _searchStepSize;
            }

            set
            {
                _searchStepSize = value;
            }
        }

        /// <summary>
        /// Gets or sets an <see langword="int" /> that specifies the minimum acceptable
        /// length of a curve.
        /// </summary>
        /// <value>An <see langword="int" /> that specifies the minimum acceptable
        /// length of a curve.</value>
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
        /// Gets or sets an
        /// <see cref="EdgeFilterSize"/> 
        /// that specifies the size of the filter for edge detection.
        /// </summary>
        /// <value>An
        /// <see cref="EdgeFilterSize"/> 
        /// that specifies the size of the filter for edge detection.</value>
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
        /// Gets or sets an <see langword="int" />
        /// that specifies the minimum gray level of a point that belongs to a curve.
        /// </summary>
        /// <value>An <see langword="int" />
        /// that specifies the minimum gray level of a point that belongs to a curve.</value>
        public int Threshold
        {
            get
            {
                return _threshold;
            }

            set
            {
                _threshold = value;
            }
        }

        /// <summary>
        /// Gets or sets an <see cref="ExtractionMode"/>
        /// that specifies the characteristics of the image.
        /// </summary>
        /// <value>An <see cref="ExtractionMode"/>
        /// that specifies the characteristics of the image.</value>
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
        /// Determines whether the specified 
        /// <see cref="CurveParameters"/> is equal to this 
        /// <see cref="CurveParameters"/>.
        /// </summary>
        /// <param name="other">
        /// The 
        /// <see cref="CurveParameters"/> to compare 
        /// with this 
        /// <see cref="CurveParameters"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified 
        /// <see cref="CurveParameters"/> is equal to 
        /// the one contained by this object;
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public bool Equals(CurveParameters other)
        {
            // All seven fields are compared, matching the seven values hashed in GetHashCode.
            return other != null
                && _extractionMode == other._extractionMode
                && _threshold == other._threshold
                && _filterSize == other._filterSize
                && _minimumLength == other._minimumLength
                && _searchStepSize == other._searchStepSize
                && _maximumEndPointGap == other._maximumEndPointGap
                && _subpixelAccuracy == other._subpixelAccuracy;
        }

        /// <summary>
        /// Determines whether the specified structure is equal to the current <see cref="CurveParameters"/>.
        /// </summary>
        /// <param name="obj">
        /// The structure to compare with the current 
        /// <see cref="CurveParameters"/>.
        /// </param>
        /// <returns>
        /// <see langword="true"/> if the specified object is equal to the current 
        /// <see cref="CurveParameters"/>; 
        /// otherwise, <see langword="false"/>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The class is sealed, so exact type comparison matches an is-test.
            if ((object)obj.GetType() != (object)GetType()) return false;
            CurveParameters other = (CurveParameters)obj;
            return Equals(other);
        }

        /// <summary>
        /// Returns the hash code for this 
        /// <see cref="CurveParameters"/>.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of every field. Two parameter sets that differ only by swapping equal-width
            // integer values can collide.
            return _extractionMode.GetHashCode()
                ^ _threshold.GetHashCode()
                ^ _filterSize.GetHashCode()
                ^ _minimumLength.GetHashCode()
                ^ _searchStepSize.GetHashCode()
                ^ _maximumEndPointGap.GetHashCode()
                ^ _subpixelAccuracy.GetHashCode();
        }

        /// <summary>
        /// Converts the 
        /// <see cref="CurveParameters"/>
        /// to its equivalent representation as a string.
        /// </summary>
        /// <returns>A string that represents the current 
        /// <see cref="CurveParameters"/>.
        /// </returns>
        public override string ToString()
        {
            // The threshold is not printed. The subpixel flag is appended directly after its
            // label, with no equals sign.
            return "CurveParameters: ExtractionMode=" + _extractionMode + ", FilterSize=" + _filterSize + ", Minimum Length=" + _minimumLength +
                ", Search Step Size=" + _searchStepSize + ", Maximum End Point Gap=" + _maximumEndPointGap + ", Subpixel Accuracy" + _subpixelAccuracy;
        }
    }
}
