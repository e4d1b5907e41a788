using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    /// <summary>
    /// Passes the information about distances.
    /// </summary>
    [Serializable]
    public sealed class ClassifyDistancesReport
    {
        /// <summary>
        /// Starts with an empty collection so that Equals, GetHashCode and ToString have a non-null
        /// value to work on.
        /// </summary>
        public ClassifyDistancesReport()
            : this(new Collection<ClassifiedDisparity>())
        {            
        }

        public ClassifyDistancesReport(Collection<ClassifiedDisparity> classifiedDistances)
        {
            // Stored by reference; a null argument leads to exceptions in the other members.
            _classifiedDistances = classifiedDistances;
        }

        /// <summary>
        /// Gets a collection of ClassifiedDisparity objects.
        /// </summary>
        public Collection<ClassifiedDisparity> ClassifiedDistances
        {
            get
            {
                return _classifiedDistances;
            }
        }

        /// <summary>
        /// Tests if the specified <see cref="ClassifyDistancesReport"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ClassifyDistancesReport to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ClassifyDistancesReport"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ClassifyDistancesReport other)
        {
            // This is true only when both reports share the same collection instance.
            return other != null &&
                    _classifiedDistances.Equals(other._classifiedDistances);
        }

        /// <summary>
        /// Tests if the specified <see cref="object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The object to test.</param>
        /// <returns>
        /// <b>true</b> if the specified object is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            ClassifyDistancesReport value = (ClassifyDistancesReport)obj;
            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return _classifiedDistances.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains a ClassifyDistancesReport.</returns>
        public override string ToString()
        {
            return "ClassifyDistancesReport: " + _classifiedDistances.ToString();
        }

        private Collection<ClassifiedDisparity> _classifiedDistances;
    }
}
