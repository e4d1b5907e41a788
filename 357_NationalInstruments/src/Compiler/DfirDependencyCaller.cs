using System;

using NationalInstruments.Core;
using NationalInstruments.Dfir;


namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Extends a <see cref="DfirDependency" /> with its caller.
    /// </summary>
    public struct DfirDependencyCaller : IEquatable<DfirDependencyCaller>
    {
        /// <summary>
        /// Gets the <see cref="SpecAndQName" /> of the caller.
        /// </summary>
        public SpecAndQName Caller { get; }

        /// <summary>
        /// Gets the <see cref="DfirDependency" />.
        /// </summary>
        public DfirDependency Dependency { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DfirDependencyCaller" /> class.
        /// </summary>
        /// <param name="caller">The caller.</param>
        /// <param name="dependency">The DFIR dependency.</param>
        public DfirDependencyCaller(SpecAndQName caller, DfirDependency dependency)
        {
            Caller = caller;
            Dependency = dependency;
        }

        /// <inheritdoc />
        public bool Equals(DfirDependencyCaller other)
        {
            // Caller is compared with its own Equals. Dependency uses Object.Equals, so two null
            // dependencies count as equal.
            return Caller.Equals(other.Caller) && Object.Equals(Dependency, other.Dependency);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Dependency.GetHashCode is called directly, so a null Dependency throws here even
            // though Equals accepts null.
            return HashCodeHelper.CombineHashCodes(Caller.GetHashCode(), Dependency.GetHashCode());
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // A boxed value of another type, or null, is never equal.
            return obj is DfirDependencyCaller && Equals((DfirDependencyCaller)obj);
        }

        /// <summary>
        /// Whether or not the two instances are equal.
        /// </summary>
        /// <param name="left">The left instance.</param>
        /// <param name="right">The right instance.</param>
        /// <returns>True if <paramref name="left" /> and <paramref name="right" /> are equal by value.</returns>
        public static bool operator ==(DfirDependencyCaller left, DfirDependencyCaller right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Whether or not the two instances are different.
        /// </summary>
        /// <param name="left">The left instance.</param>
        /// <param name="right">The right instance.</param>
        /// <returns>True if <paramref name="left" /> and <paramref name="right" /> are different in reference.</returns>
        public static bool operator !=(DfirDependencyCaller left, DfirDependencyCaller right)
        {
            return !left.Equals(right);
        }
    }
}
