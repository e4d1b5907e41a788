using System;
using System.Collections.ObjectModel;
using System.Globalization;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Represents a component of a nearest neighbor training report.
    /// </summary>
    [Serializable]
    public sealed class NearestNeighborClassResult
    {
        /// <summary>
        /// All three fields keep their defaults (null, 0, 0) until the setters run.
        /// </summary>
        string _className;

        double _standardDeviation;

        int _count;

        /// <summary>
        /// Internal usage only.
        /// </summary>
        public NearestNeighborClassResult()
        {

        }

        /// <summary>
        /// Gets or sets the count of class samples.
        /// </summary>
        /// <returns>The count of class samples.</returns>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }

        /// <summary>
        /// Gets or sets the standard deviation of the distance of all _samples belonging to the _class.
        /// </summary>
        /// <returns>The standard deviation of the distance of all _samples belonging to the _class.</returns>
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
        /// Gets or sets the name of the class.
        /// </summary>
        /// <returns>The name of the class.</returns>
        public string ClassName
        {
            get
            {
                return _className;
            }
            set
            {
                _className = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(NearestNeighborClassResult other)
        {
            // The name uses ordinal string ==. The standard deviation uses ==, so it must match
            // exactly, and NaN never equals itself.
            return other != null && _className == other._className && _standardDeviation == other._standardDeviation && _count == other._count;
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // An exact type match is required; the class is sealed, so only other types are
            // rejected.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            NearestNeighborClassResult other = (NearestNeighborClassResult)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // XOR of the three field hashes, so equal results always hash the same.
            return (_className == null ? 0 : _className.GetHashCode()) ^ _standardDeviation.GetHashCode() ^ _count.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // The count and the standard deviation are formatted with the current culture.
            return "NearestNeighborClassResult: ClassName=" + _className + ", Count=" + _count.ToString(CultureInfo.CurrentCulture)
                                                                         + ", StandardDeviation=" + _standardDeviation.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// Represents a training report for a nearest neighbor classification session.
    /// </summary>
    [Serializable]
    public sealed class NearestNeighborTrainingReport
    {
        /// <summary>
        /// Null until SetClassDistancesTable runs. It is kept by reference, with no copy and no
        /// shape check.
        /// </summary>
        double[,] _classDistancesTable;

        Collection<NearestNeighborClassResult> _classResults;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:NationalInstruments.Vision.Analysis.NearestNeighborTrainingReport"/> class.
        /// </summary>
        public NearestNeighborTrainingReport()
        {
            // Only the result list is created here; the distance table stays null.
            _classResults = new Collection<NearestNeighborClassResult>();
        }

        /// <summary>
        /// Gets the distances between all classes.
        /// </summary>
        /// <returns>The distances between all classes.</returns>
        public double[,] GetClassDistancesTable()
        {
            // Returns the stored array itself, so writes through it change the report.
            return _classDistancesTable;
        }

        /// <summary>
        /// Sets the table of class distances.
        /// </summary>
        /// <param name="classDistancesTable">The distances between all classes.</param>
        public void SetClassDistancesTable(double[,] classDistancesTable)
        {
            // Accepts any array, including null, and keeps the caller's reference.
            _classDistancesTable = classDistancesTable;
        }

        /// <summary>
        /// Gets the nearest neighbor training report.
        /// </summary>
        /// <returns>An ObjectModel.Collection of <see cref="NationalInstruments.Vision.Analysis.NearestNeighborClassResult"/>.</returns>
        public Collection<NearestNeighborClassResult> ClassResults
        {
            get
            {
                return _classResults;
            }
            // Replacement is limited to the assembly and rejects null, so the list is never null.
            internal set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _classResults = value;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// <see langword="true" /> if the current object is equal to the <paramref name="other"/> parameter; otherwise, <see langword="false" />.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(NearestNeighborTrainingReport other)
        {
            // The table and list contents are compared through the Utilities helpers.
            return other != null && Utilities.ArraysEqual(_classDistancesTable, other._classDistancesTable)
                && Utilities.CollectionsEqual(_classResults, other._classResults);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, <see langword="false"/>.
        /// </returns>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            NearestNeighborTrainingReport other = (NearestNeighborTrainingReport)obj;
            return Equals(other);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Uses only the table dimensions and the result count, so reports with different
            // values can share a hash. For example, a 3 by 3 table with 3 results gives 3 ^ 3 ^ 3
            // = 3.
            int length = _classDistancesTable == null ? 0 : _classDistancesTable.GetLength(0);
            int width = _classDistancesTable == null ? 0 : _classDistancesTable.GetLength(1);
            return length.GetHashCode() ^ width.GetHashCode() ^ _classResults.Count.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            // Collection<T> does not override ToString, so this shows the collection's type name
            // rather than its entries.
            return "NearestNeighborTrainingReport: ClassResults=" + _classResults.ToString();
        }
    }
}
