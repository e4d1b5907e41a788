using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Class that contains the envoy, it's compile spec, and the dependecy on the given build spec.
    /// </summary>
    public struct DependentSource : IEquatable<DependentSource>
    {
        private readonly DependentSourceItem _dependentSourceItem;
        private readonly DfirDependencyEntry _dependencyEntry;

        /// <summary>
        /// Constructor for DependentSource.
        /// </summary>
        public DependentSource(DependentSourceItem dependentSourceItem, DfirDependencyEntry dependencyEntry)
        {
            _dependentSourceItem = dependentSourceItem;
            _dependencyEntry = dependencyEntry;
        }

        /// <summary>
        /// The DependentSourceItem object.
        /// </summary>
        public DependentSourceItem DependentSourceItem => _dependentSourceItem;

        /// <summary>
        /// The dependency status.
        /// </summary>
        public DependencyStatus DependencyStatus => _dependencyEntry.DependencyStatus;

        /// <summary>
        /// The DfirDependency that represents how the build spec depends on a source item and its compile spec.
        /// </summary>
        public DfirDependency Dependency => _dependencyEntry.Dependency;

        /// <inheritdoc />
        public bool Equals(DependentSource other)
        {
            // Two values are equal only when both the source item and the dependency entry match,
            // so one source item paired with different entries gives distinct values.
            return _dependentSourceItem.Equals(other._dependentSourceItem) && _dependencyEntry.Equals(other._dependencyEntry);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            return obj is DependentSource && Equals((DependentSource)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashing only the source item stays consistent with Equals, since equal values always
            // share a source item; values that differ only in their entry collide on purpose.
            return DependentSourceItem.GetHashCode();
        }

        /// <inheritdoc />
        public static bool operator ==(DependentSource left, DependentSource right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(DependentSource left, DependentSource right)
        {
            return !left.Equals(right);
        }
    }
}
