using System;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains the information about an image report item.
    /// </summary>
    [Serializable]
    public sealed class QuantifyReportItem
    {
        /// <summary>
        /// The area and statistic values are stored as given; none is derived from another here.
        /// </summary>
        private double _mean;
        private double _standardDeviation;
        private Range _pixelRange;
        private double _calibratedArea;
        private int _pixelArea;
        private double _relativeSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuantifyReportItem"/> class.
        /// </summary>
        public QuantifyReportItem()
        {
            // PixelRange has no setter, so this instance is the only one the item ever holds and
            // it is never null. Callers change it through the Range object itself.
            _pixelRange = new Range();
        }

        /// <summary>
        /// Gets or sets the relative size.
        /// </summary>
        public double RelativeSize
        {
            get
            {
                return _relativeSize;
            }

            set
            {
                _relativeSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the pixel area of the measurement.
        /// </summary>
        /// <remarks>
        /// <para>The Number of Pixels is the same as the pixel area, which is the total number of pixels in the 
        /// Fit Circle ROI.</para>
        /// </remarks>
        public int PixelArea
        {
            get
            {
                return _pixelArea;
            }

            // Any int is stored, including negatives; nothing ties PixelArea to CalibratedArea.
            set
            {
                _pixelArea = value;
            }
        }

        /// <summary>
        /// Gets or sets the calibrated area of the measurement.
        /// </summary>
        public double CalibratedArea
        {
            get
            {
                return _calibratedArea;
            }

            set
            {
                _calibratedArea = value;
            }
        }

        /// <summary>
        /// Gets the range of the pixel values of the measurement.
        /// </summary>
        public Range PixelRange
        {
            get
            {
                return _pixelRange;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation of the measurement.
        /// </summary>
        /// <remarks>
        /// <para>This option tells you if the measurements you take on the image are correlated along the 
        /// axis in any way.</para>
        /// </remarks>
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
        /// Gets or sets the mean value of the measurement.
        /// </summary>
        /// <remarks>
        /// <para>The mean option returns the average of all the pixel values in the measurement (for e.g. 
        /// the Rectangle, Annulus, Fit Circle, or Free ROI) that you defined on the image.</para>
        /// </remarks>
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
        /// Indicates whether the current <see cref="QuantifyReportItem"/> object is equal to another <see cref="QuantifyReportItem"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="QuantifyReportItem"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(QuantifyReportItem other)
        {
            // The doubles are compared exactly with ==, so NaN in any of them makes an item
            // unequal even to itself.
            return other != null &&
                _mean == other._mean &&
                _standardDeviation == other._standardDeviation &&
                Equals(_pixelRange, other._pixelRange) &&
                _calibratedArea == other._calibratedArea &&
                _pixelArea == other._pixelArea &&
                _relativeSize == other._relativeSize;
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

            QuantifyReportItem other = (QuantifyReportItem)obj;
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
            // The range part of the hash comes from Range's GetHashCode, which must agree with
            // Range's Equals for this method to stay consistent.
            return _mean.GetHashCode() ^
                _standardDeviation.GetHashCode() ^
                _pixelRange.GetHashCode() ^
                _calibratedArea.GetHashCode() ^
                _pixelArea.GetHashCode() ^
                _relativeSize.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only mean and standard deviation are printed, in the current culture.
            return "QuantifyReportItem: Mean=" + _mean.ToString(CultureInfo.CurrentCulture) + ", StandardDeviation=" + _standardDeviation.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Contains the information received from a quantify report.
    /// </summary>
    [Serializable]
    public sealed class QuantifyReport
    {
        /// <summary>
        /// _global and _regions are non-null from construction onward. The Global setter is public
        /// and the Regions setter is internal, and both reject null.
        /// </summary>
        private QuantifyReportItem _global;
        private Collection<QuantifyReportItem> _regions;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuantifyReport"/> class.
        /// </summary>
        public QuantifyReport()
        {
            // A default global item is created so that Equals, GetHashCode and ToString work
            // before any report is filled in.
            _global = new QuantifyReportItem();
            _regions = new Collection<QuantifyReportItem>();
        }

        /// <summary>
        /// Gets or sets the list of regions of interest contained in the image report.
        /// </summary>
        public Collection<QuantifyReportItem> Regions
        {
            get
            {
                return _regions;
            }

            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _regions = value;
            }
        }

        /// <summary>
        /// Gets or sets the global region of interest.
        /// </summary>
        public QuantifyReportItem Global
        {
            get
            {
                return _global;
            }

            // Unlike Regions, Global can be replaced by any caller, but never with null.
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _global = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="QuantifyReport"/> object is equal to another <see cref="QuantifyReport"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="QuantifyReport"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(QuantifyReport other)
        {
            // The global item is compared field by field through its own Equals, and the regions
            // through the library's collection helper.
            return other != null &&
                Equals(_global, other._global) &&
                Utilities.CollectionsEqual(_regions, other._regions);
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

            QuantifyReport other = (QuantifyReport)obj;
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
            // Regions enter the hash only through their count, so reports with the same global
            // item and the same number of regions share a hash.
            return _global.GetHashCode() ^
                _regions.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only the global item is printed, through QuantifyReportItem.ToString; the regions do
            // not appear.
            return "QuantifyReport: Global=" + _global;
        }
    }
}
