using System;
using System.Collections.ObjectModel;

namespace NationalInstruments.Vision.Analysis
{
    // Passes the disparity between template and target curves.
    [Serializable]
    public sealed class ComputeDistanceReport
    {
        // default constructor.
        public ComputeDistanceReport()
            : this(new Collection<Disparity>(), new Collection<Disparity>())
        {           
        }

        // constructor.
        public ComputeDistanceReport(Collection<Disparity> distance, Collection<Disparity> distanceReal)
        {
            // Both collections are stored without null checks. Unlike the other reports,
            // GetHashCode and ToString here do not guard against null.
            _distances = distance;
            _distancesReal = distanceReal;
        }

        /// <summary>
        ///  Gets a collection of the calculated disparity (distance) between corresponding points along the template and the target curves.
        /// </summary>
        public Collection<Disparity> Distances
        {
            get
            {
                return _distances;
            }
        }

        /// <summary>
        /// Gets a collection of the calculated disparity (distance) between corresponding points along the template and the target curves on real world coordinates.
        /// </summary>
        public Collection<Disparity> DistancesReal
        {
            get
            {
                return _distancesReal;
            }            
        }

        /// <summary>
        /// Tests if the specified <see cref="ComputeDistanceReport"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The ComputeDistanceReport to test.</param>
        /// <returns>
        /// <b>true</b> if the specified <see cref="ComputeDistanceReport"/> is equal to this instance; otherwise, <b>false</b>.
        /// </returns>
        public bool Equals(ComputeDistanceReport other)
        {
            return other != null &&
                    Vision.Internal.Utilities.CollectionsEqual(_distances, other._distances) &&
                    Vision.Internal.Utilities.CollectionsEqual(_distancesReal, other._distancesReal);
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

            ComputeDistanceReport value = (ComputeDistanceReport)obj;
            return this.Equals(value);
        }

        /// <summary>
        /// Gets the hash code of the object.
        /// </summary>
        /// <returns>A 32-bit integer that is the hash code for this instance.</returns>
        public override int GetHashCode()
        {
            return _distances.Count.GetHashCode() ^ _distancesReal.Count.GetHashCode();
        }

        /// <summary>
        /// Gets the string representation of the object.
        /// </summary>
        /// <returns>String that contains Distances and Distances Real.</returns>
        public override string ToString()
        {
            return "ComputeDistanceReport: Distances:" + _distances.ToString() + ", DistancesReal : " + _distancesReal;
        }

        private Collection<Disparity> _distances;
        private Collection<Disparity> _distancesReal;
    }
}
