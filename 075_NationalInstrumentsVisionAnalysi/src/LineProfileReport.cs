using System;
using System.Collections.ObjectModel;
using System.Globalization;
#if !DOT_NET
using NationalInstruments.Vision.Internal;
#endif
namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains the results of a line profile.
    /// </summary>
    [Serializable]
    public sealed class LineProfileReport
    {
        private Collection<double> _profileData;
        private RectangleContour _boundingBox;
        private Range _pixelRange;
        private double _mean;
        private double _standardDeviation;

        #region LineProfileReport Methods

        /// <summary>
        /// Gets or sets the standard deviation of pixel values between the two endpoints.
        /// </summary>
        public double StandardDeviation
        {
            get
            {
                return _standardDeviation;
            }
            set
            {
                _standardDeviation = value;
            }
        }

        /// <summary>
        /// Gets or sets the arithmetic mean of pixel values between the two endpoints.
        /// </summary>
        public double Mean
        {
            get
            {
                return _mean;
            }
            set
            {
                _mean = value;
            }
        }

        /// <summary>
        /// Gets or sets a range indicating the maximum and minimum value of pixels between the two endpoints.
        /// </summary>
        public Range PixelRange
        {
            get
            {
                return _pixelRange;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _pixelRange = value;
            }
        }

        /// <summary>
        /// Gets or sets the tightest-fitting rectangle containing the line.
        /// </summary>
        public RectangleContour BoundingBox
        {
            get
            {
                return _boundingBox;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _boundingBox = value;
            }
        }

        /// <summary>
        /// Gets a collection of pixel values between the two endpoints, in linear order from the first endpoint to the last.
        /// </summary>
        public Collection<double> ProfileData
        {
            get
            {
                return _profileData;
            }
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _profileData = value;
            }
        }

        public LineProfileReport()
        {
            _profileData = new Collection<double>();
            _pixelRange = new Range();
        }
        #endregion

        /// <inheritdoc/>
        public bool Equals(LineProfileReport other)
        {
            return other != null
                && Utilities.CollectionsEqual<double>(_profileData, other._profileData)
                && Object.Equals(_boundingBox, other._boundingBox)
                && _pixelRange.Equals(other._pixelRange)
                && _mean == other._mean
                && this._standardDeviation == other._standardDeviation;
        }

        /// <inheritdoc/>
        public override bool Equals(Object obj)
        {
            if (Object.Equals(null, obj))
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            LineProfileReport other = (LineProfileReport)obj;
            return Equals(other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return _profileData.Count.GetHashCode()
                   ^ (Object.ReferenceEquals(_boundingBox, null) ? 0 : _boundingBox.GetHashCode())
                   ^ _pixelRange.GetHashCode()
                   ^ _mean.GetHashCode()
                   ^ _standardDeviation.GetHashCode();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            string text = "LineProfileReport: Mean=";
            text += _mean.ToString(CultureInfo.CurrentCulture);
            text += ", PixelRange=";
            text += _pixelRange.ToString();
            return text;
        }
    }
}
