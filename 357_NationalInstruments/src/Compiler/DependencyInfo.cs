using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents a pair of <see cref="QualifiedName"/> and its associated <see cref="DependencyStatus"/>.
    /// </summary>
    [DebuggerDisplay("DependencyInfo={_targetName}, DependencyStatus={_dependencyStatus}")]
    public struct DependencyInfo : System.IEquatable<DependencyInfo>
    {
        private readonly QualifiedName _targetName;
        private readonly Envoy _envoy;
        private readonly DependencyStatus _dependencyStatus;

        /// <summary>
        /// Constructor for <see cref="DependencyInfo"/>.
        /// </summary>
        /// <param name="dependencyTargetName"><see cref="QualifiedName"/> of the <see cref="NationalInstruments.Dfir.DfirDependency"/>.</param>
        /// <param name="envoy">The <see cref="Envoy"/> for the dependency.</param>
        /// <param name="dependencyStatus">The <see cref="DependencyStatus"/> of the <see cref="NationalInstruments.Dfir.DfirDependency"/>.</param>
        public DependencyInfo(QualifiedName dependencyTargetName, Envoy envoy, DependencyStatus dependencyStatus)
        {
            _targetName = dependencyTargetName;
            _envoy = envoy;
            _dependencyStatus = dependencyStatus;
        }

        /// <summary>
        /// The <see cref="QualifiedName"/> of the <see cref="NationalInstruments.Dfir.DfirDependency"/>.
        /// This is a distinct value.
        /// </summary>
        public QualifiedName TargetName
        {
            get
            {
                return _targetName;
            }
        }

        /// <summary>
        /// The <see cref="Envoy"/> for the dependency.
        /// </summary>
        public Envoy Envoy
        {
            get
            {
                return _envoy;
            }
        }

        /// <summary>
        /// The <see cref="DependencyStatus"/> of the <see cref="NationalInstruments.Dfir.DfirDependency"/>.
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
        /// DfirDependees.DependencyInfo object, have the same value.
        /// </summary>
        /// <param name="other">The object to compare.</param>
        /// <returns>True if value is a DependencyInfo and its value is
        /// the same as this instance; otherwise, false.</returns>
        public bool Equals(DependencyInfo other)
        {
            // Envoy is compared with static Equals, so two null envoys compare as equal.
            return TargetName.Equals(other.TargetName) && Equals(Envoy, other.Envoy) && DependencyStatus.Equals(other.DependencyStatus);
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
            return obj is DependencyInfo && Equals((DependencyInfo)obj);
        }

        /// <summary>
        /// Returns an integer hash code.
        /// </summary>
        /// <returns>The hash code for this DependencyInfo.</returns>
        public override int GetHashCode()
        {
            // A null envoy hashes as 0, which matches the null-tolerant comparison in Equals.
            return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(TargetName.GetHashCode(), (Envoy?.GetHashCode() ?? 0)), DependencyStatus.GetHashCode());
        }

        /// <summary>
        /// Tests equality between two <see cref="DependencyInfo"/> objects.
        ///</summary>
        /// <param name="left">The first <see cref="DependencyInfo"/> object.</param>
        /// <param name="right">The second <see cref="DependencyInfo"/> object.</param>
        /// <returns>Returns true if left and right are equal; false otherwise.</returns>
        public static bool operator ==(DependencyInfo left, DependencyInfo right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Tests for inequality between two <see cref="DependencyInfo"/> objects.
        /// </summary>
        /// <param name="left">The first <see cref="DependencyInfo"/> object.</param>
        /// <param name="right">The second <see cref="DependencyInfo"/>.</param>
        /// <returns>Returns true if left and right are unequal; false if they are equal.</returns>
        public static bool operator !=(DependencyInfo left, DependencyInfo right)
        {
            return !left.Equals(right);
        }
    }
}
