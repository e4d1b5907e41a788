using System.Diagnostics;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Stores profiling data of a numeric 
    /// </summary>
    [DebuggerDisplay("{Count} values")]
    public struct NumericProfileData
    {
        /// <see cref="Real"/>
        public IList<double> Real { get; private set; }

        /// <see cref="Imag"/>
        public IList<double> Imag { get; private set; }

        /// <see cref="OverflowReal"/>
        public IList<int> OverflowReal { get; private set; }

        /// <see cref="OverflowImag"/>
        public IList<int> OverflowImag { get; private set; }

        /// <summary>
        /// Gets the number of tracking entries.
        /// </summary>
        public int Count
        {
            // Count reads Real alone. Instances must come from Create, because the lists of a
            // default(NumericProfileData) are null.
            get { return Real.Count; }
        }

        /// <summary>
        /// Factory method to create an instance of the profiling data.
        /// </summary>
        /// <returns></returns>
        public static NumericProfileData Create()
        {
            // All four lists start empty and are owned by this value; copies of the struct share
            // the same list instances.
            return new NumericProfileData
            {
                Real = new List<double>(),
                Imag = new List<double>(),
                OverflowReal = new List<int>(),
                OverflowImag = new List<int>()

            };
        }

        /// <summary>
        /// Returns a hash.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // List<T> keeps the reference-based GetHashCode, so this hash depends on which list
            // instances are held, not on their contents. That matches Equals.
            return
                 Real.GetHashCode() ^
                 Imag.GetHashCode() ^
                 OverflowReal.GetHashCode() ^
                 OverflowImag.GetHashCode();
        }

        /// <summary>
        /// Compares the typed instance to another instance and returns true if the two are equal.
        /// </summary>
        /// <param name="obj">The other instance.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // A null or any other type gives false.
            if (!(obj is NumericProfileData))
            {
                return false;
            }
            return Equals((NumericProfileData)obj);
        }

        /// <summary>
        /// Compares the typed instance to another instance and returns true if the two are equal.
        /// </summary>
        /// <param name="other">The other instance.</param>
        /// <returns></returns>
        public bool Equals(NumericProfileData other)
        {
            // List<T>.Equals compares references, so two values are equal only when all four lists
            // are the same instances, e.g. copies of one Create result. Two separately created
            // lists with identical samples are unequal.
            return Real.Equals(other.Real) &&
                   Imag.Equals(other.Imag) &&
                   OverflowReal.Equals(other.OverflowReal) &&
                   OverflowImag.Equals(other.OverflowImag);
        }

        /// <summary>
        /// Compares two typed instances and determines whether they are equal.
        /// </summary>
        /// <param name="data1">The first instance.</param>
        /// <param name="data2">The second instance.</param>
        /// <returns></returns>
        public static bool operator ==(NumericProfileData data1, NumericProfileData data2)
        {
            return data1.Equals(data2);
        }

        /// <summary>
        /// Compares two typed instances and determines whether they are unequal.
        /// </summary>
        /// <param name="data1">The first instance.</param>
        /// <param name="data2">The second instance.</param>
        /// <returns></returns>
        public static bool operator !=(NumericProfileData data1, NumericProfileData data2)
        {
            return !data1.Equals(data2);
        }
    }
}
