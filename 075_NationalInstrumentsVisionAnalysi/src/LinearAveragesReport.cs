using System;
using System.Collections.ObjectModel;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Contains information about the column averages, row averages, rising 
    /// diagonal averages, and falling diagonal averages in a region within an 8-bit
    /// grayscale image.
    /// </summary>
    [Serializable]
    public sealed class LinearAveragesReport
    {
        /// <summary>
        /// All four lists are non-null from construction onward; public callers can edit their
        /// contents, but only library code can replace them.
        /// </summary>
        private Collection<double> _columnAverages;
        private Collection<double> _rowAverages;
        private Collection<double> _risingDiagonalAverages;
        private Collection<double> _fallingDiagonalAverages;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearAveragesReport"/> class.
        /// </summary>
        public LinearAveragesReport()
        {
            // Empty lists let a new report compare, hash and print before any averages are filled
            // in.
            _columnAverages = new Collection<double>();
            _rowAverages = new Collection<double>();
            _risingDiagonalAverages = new Collection<double>();
            _fallingDiagonalAverages = new Collection<double>();
        }

        /// <summary>
        /// Gets the list of falling diagonal average data for each pixel value.
        /// </summary>
        public Collection<double> FallingDiagonalAverages
        {
            get
            {
                return _fallingDiagonalAverages;
            }

            // Rejecting null keeps Equals and GetHashCode free of null checks on this field.
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _fallingDiagonalAverages = value;
            }
        }

        /// <summary>
        /// Gets the list of rising diagonal average data for each pixel value.
        /// </summary>
        public Collection<double> RisingDiagonalAverages
        {
            get
            {
                return _risingDiagonalAverages;
            }

            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _risingDiagonalAverages = value;
            }
        }

        /// <summary>
        /// Gets the list of row average data for each pixel value.
        /// </summary>
        public Collection<double> RowAverages
        {
            get
            {
                return _rowAverages;
            }

            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _rowAverages = value;
            }
        }

        /// <summary>
        /// Gets the list of column average data for each pixel value.
        /// </summary>
        public Collection<double> ColumnAverages
        {
            get
            {
                return _columnAverages;
            }

            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }

                _columnAverages = value;
            }
        }

        /// <summary>
        /// Indicates whether the current <see cref="LinearAveragesReport"/> object is equal to another <see cref="LinearAveragesReport"/>.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// True if the current <see cref="LinearAveragesReport"/> object is equal to the <paramref name="other"/> parameter; otherwise, False.
        /// </returns>
        public bool Equals(LinearAveragesReport other)
        {
            // All four lists take part in equality, in column, row, rising, falling order; any
            // that is unequal stops the comparison.
            return other != null &&
                Utilities.CollectionsEqual(_columnAverages, other._columnAverages) &&
                Utilities.CollectionsEqual(_rowAverages, other._rowAverages) &&
                Utilities.CollectionsEqual(_risingDiagonalAverages, other._risingDiagonalAverages) &&
                Utilities.CollectionsEqual(_fallingDiagonalAverages, other._fallingDiagonalAverages);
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

            LinearAveragesReport other = (LinearAveragesReport)obj;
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
            // Only counts are hashed, which stays consistent with Equals. A 4 by 4 region with 4
            // column and 4 row averages cancels to 0 in those two terms.
            return _columnAverages.Count.GetHashCode() ^
                _rowAverages.Count.GetHashCode() ^
                _risingDiagonalAverages.Count.GetHashCode() ^
                _fallingDiagonalAverages.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // Only the row averages are printed, and they appear as the collection's type name
            // rather than as numbers.
            return "LinearAveragesReport: RowAverages=" + _rowAverages;
        }
    }
}
