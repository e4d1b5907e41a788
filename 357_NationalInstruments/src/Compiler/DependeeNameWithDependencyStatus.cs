using System.Diagnostics;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents a pair of <see cref="DfirDependencyName"/> and its associated <see cref="DependencyStatus"/>.
    /// </summary>
    [DebuggerDisplay("DependeeNameWithDependencyStatus, Name = {_dependeeName.Name}, Status = {DependencyStatus}")]
    public struct DependeeNameWithDependencyStatus  : System.IEquatable<DependeeNameWithDependencyStatus>
    {
        /// <summary>
        /// Both fields take part in equality, but only the name takes part in the hash.
        /// </summary>
        private readonly DfirDependencyName _dependeeName;
        private readonly DependencyStatus _dependencyStatus;
        
        /// <summary>
        /// Constructor for <see cref="DependeeNameWithDependencyStatus"/>.
        /// </summary>
        /// <param name="dependeeName"><see cref="DfirDependencyName"/> of the <see cref="DfirDependency"/>.</param>
        /// <param name="dependencyStatus">The <see cref="DependencyStatus"/> of the <see cref="DfirDependency"/>.</param>
        public DependeeNameWithDependencyStatus(DfirDependencyName dependeeName, DependencyStatus dependencyStatus)
        {
            _dependeeName = dependeeName;
            _dependencyStatus = dependencyStatus;
        }

        /// <summary>
        /// <see cref="DfirDependencyName"/> of the <see cref="DfirDependency"/>.
        /// </summary>
        public DfirDependencyName DependeeName
        {
            get
            {
                return _dependeeName;
            }
        }

        /// <summary>
        /// The <see cref="DependencyStatus"/> of the <see cref="DfirDependency"/>.
        /// </summary>
        public DependencyStatus DependencyStatus
        {
            get
            {
                return _dependencyStatus;
            }
        }

        /// <summary>
        /// Determines whether this instance and a specified object, which must also be a
        /// DfirDependees.DependeeNameWithDependencyStatus object, have the same value.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if value is a DependeeNameWithDependencyStatus and its value is
        /// the same as this instance; otherwise, false.</returns>
        public bool Equals(DependeeNameWithDependencyStatus other)
        {
            // Two values are equal only when both the name and the status match.
            return DependeeName.Equals(other.DependeeName) && DependencyStatus.Equals(other.DependencyStatus);
        }

        /// <summary>
        /// Returns a value indicating whether the current instance is equal to the specified
        /// object.
        /// </summary>
        /// <param name="obj">The object to compare.</param>
        /// <returns>True if the current instance is equal to the specified object; otherwise
        /// false.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // A boxed value of another type or null gives false rather than throwing.
            return obj is DependeeNameWithDependencyStatus && Equals((DependeeNameWithDependencyStatus)obj);
        }

        /// <summary>
        /// Returns an integer hash code.
        /// </summary>
        /// <returns>The hash code for this DependeeNameWithDependencyStatus.</returns>
        public override int GetHashCode()
        {
            // Hashes only the name, so entries for the same dependee with different statuses share
            // a bucket; this stays consistent with Equals, since equal values always have equal
            // names.
            return DependeeName.GetHashCode();
        }

        /// <summary>
        /// Tests equality between two <see cref="DependeeNameWithDependencyStatus"/> objects.
        ///</summary>
        /// <param name="left">The first <see cref="DependeeNameWithDependencyStatus"/> object.</param>
        /// <param name="right">The second <see cref="DependeeNameWithDependencyStatus"/> object.</param>
        /// <returns>Returns true if left and right are equal; false otherwise.</returns>
        public static bool operator ==(DependeeNameWithDependencyStatus left, DependeeNameWithDependencyStatus right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Tests for inequality between two <see cref="DependeeNameWithDependencyStatus"/> objects.
        /// </summary>
        /// <param name="left">The first <see cref="DependeeNameWithDependencyStatus"/> object.</param>
        /// <param name="right">The second <see cref="DependeeNameWithDependencyStatus"/>.</param>
        /// <returns>Returns true if left and right are unequal; false if they are equal.</returns>
        public static bool operator !=(DependeeNameWithDependencyStatus left, DependeeNameWithDependencyStatus right)
        {
            return !left.Equals(right);
        }
    }
}
