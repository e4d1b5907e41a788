using System;
using System.Diagnostics;

using NationalInstruments.Core;


namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Associates a <see cref="DependencyStatus"/> with a <see cref="SpecAndQName"/>.
    /// </summary>
    [DebuggerDisplay("SpecAndQNameWithDependencyStatus, Name = {_specAndQName.Name}, Status = {DependencyStatus}")]
    public struct SpecAndQNameWithDependencyStatus : IEquatable<SpecAndQNameWithDependencyStatus>
    {
        private readonly SpecAndQName _specAndQName;
        private readonly DependencyStatus _dependencyStatus;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="specAndQName">Parent SpecAndQName.</param>
        /// <param name="dependencyStatus">Dependency status.</param>
        public SpecAndQNameWithDependencyStatus(SpecAndQName specAndQName, DependencyStatus dependencyStatus)
        {
            _specAndQName = specAndQName;
            _dependencyStatus = dependencyStatus;
        }

        /// <summary>
        /// <see cref="SpecAndQName"/>
        /// </summary>
        public SpecAndQName SpecAndQName
        {
            get { return _specAndQName; }
        }

        /// <summary>
        /// Status of SpecAndQName.
        /// </summary>
        public DependencyStatus DependencyStatus
        {
            get { return _dependencyStatus; }
        }

        /// <inheritdoc />
        public bool Equals(SpecAndQNameWithDependencyStatus other)
        {
            // The status takes part in equality, so the same name with different statuses gives
            // unequal values.
            if (SpecAndQName.Equals(other.SpecAndQName))
            {
                return DependencyStatus.Equals(other.DependencyStatus);
            }
            return false;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is SpecAndQNameWithDependencyStatus && Equals((SpecAndQNameWithDependencyStatus)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses only the name, not the status. This is consistent with Equals, because
            // equal values always share a name, but entries that differ only by status land in the
            // same bucket.
            return SpecAndQName.GetHashCode();
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="left">Left side operand.</param>
        /// <param name="right">Right side operand.</param>
        /// <returns>True if <see cref="SpecAndQNameWithDependencyStatus"/>s are equal; False otherwise.</returns>
        public static bool operator ==(SpecAndQNameWithDependencyStatus left, SpecAndQNameWithDependencyStatus right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="left">Left side operand.</param>
        /// <param name="right">Right side operand.</param>
        /// <returns>True if <see cref="SpecAndQNameWithDependencyStatus"/>s are not equal; False otherwise.</returns>
        public static bool operator !=(SpecAndQNameWithDependencyStatus left, SpecAndQNameWithDependencyStatus right)
        {
            return !left.Equals(right);
        }
    }
}
