using System;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents a class that describes arguments required to create a Dependency for a DfirElement.
    /// </summary>
    public class DfirDependencyCreationArguments : IEquatable<DfirDependencyCreationArguments>
    {
        /// <summary>
        /// Gets the <see cref="DfirDependencyName"/> of this element
        /// </summary>
        public DfirDependencyName DependeeName { get; }

        /// <summary>
        /// Gets whether or not the dependency is needed at runtime
        /// </summary>
        public bool IsDependencyNeededAtRuntime { get; }

        /// <summary>
        /// Gets this <see cref="DependencyStatus"/>
        /// </summary>
        public DependencyStatus Status { get; }

        /// <summary>
        ///  Gets the dependency's persisted information
        /// </summary>
        public object PersistedInformation
        {
            get
            {
                // Reading this forces the lazy value, so Equals and GetHashCode also evaluate it
                // on first use; a factory that throws will surface from those calls too.
                return LazyPersistedInformation.Value;
            }
        }

        /// <summary>
        /// Both constructors fill this, so it is non-null only when the caller of the second
        /// constructor passes a non-null Lazy.
        /// </summary>
        private Lazy<object> LazyPersistedInformation { get; }

        /// <summary>
        /// Gets the string identifying the dependency. 
        /// Must match the corresponding value on <see cref="DfirDependency"/>.
        /// </summary>
        public string DependencyType { get; }

        /// <summary>
        /// Convenience constructor of <see cref="DfirDependencyCreationArguments"/>
        /// </summary>
        /// <param name="dependeeName">The <see cref="DfirDependencyName"/> of the dependency.</param>
        /// <param name="isDependencyNeededAtRuntime">Whether or not the dependency is needed at runtime.</param>
        /// <param name="status">The <see cref="DependencyStatus"/> of the dependency</param>
        /// <param name="persistedInformation">The persisted information of a dependency</param>
        /// <param name="dependencyType">The <see cref="DfirDependency"/>'s Dependency Type.</param>
        public DfirDependencyCreationArguments(DfirDependencyName dependeeName, bool isDependencyNeededAtRuntime, DependencyStatus status, object persistedInformation, string dependencyType)
        {
            this.DependeeName = dependeeName;
            this.IsDependencyNeededAtRuntime = isDependencyNeededAtRuntime;
            this.Status = status;
            // Wrapping the eager value lets both constructors share the same lazy accessor; the
            // lambda just returns the captured object.
            this.LazyPersistedInformation = new Lazy<object>(() => persistedInformation);
            this.DependencyType = dependencyType;
        }

        /// <summary>
        /// Convenience constructor of <see cref="DfirDependencyCreationArguments"/>
        /// </summary>
        /// <param name="dependeeName">The <see cref="DfirDependencyName"/> of the dependency.</param>
        /// <param name="isDependencyNeededAtRuntime">Whether or not the dependency is needed at runtime.</param>
        /// <param name="status">The <see cref="DependencyStatus"/> of the dependency</param>
        /// <param name="dependencyType">The <see cref="DfirDependency"/>'s Dependency Type.</param>
        /// <param name="lazyPersistedInformation">The persisted information of a dependency</param>
        public DfirDependencyCreationArguments(DfirDependencyName dependeeName, bool isDependencyNeededAtRuntime, DependencyStatus status, string dependencyType, Lazy<object> lazyPersistedInformation)
        {
            this.DependeeName = dependeeName;
            this.IsDependencyNeededAtRuntime = isDependencyNeededAtRuntime;
            this.Status = status;
            // The Lazy is stored as given, so instances built from the same Lazy share its cached
            // value and evaluation.
            this.DependencyType = dependencyType; this.LazyPersistedInformation = lazyPersistedInformation;
        }

        /// <summary>
        /// Indicates whether the current DfirDependencyCreationArguments is equal to another DfirDependecyCreationArguments.
        /// </summary>
        public bool Equals(DfirDependencyCreationArguments other)
        {
            // Cast to object so the null check does not recurse into the overloaded == operator.
            if ((object)other == null)
            {
                return false;
            }

            // Same reference is equal without comparing fields or forcing the lazy information.
            if ((object)this == (object)other)
            {
                return true;
            }

            // PersistedInformation is compared with object.Equals, so two equal but distinct
            // persisted objects make the arguments equal.
            return (this.DependeeName == other.DependeeName
                && this.IsDependencyNeededAtRuntime == other.IsDependencyNeededAtRuntime
                && this.Status == other.Status
                && object.Equals(this.PersistedInformation, other.PersistedInformation)
                && this.DependencyType == other.DependencyType);
        }

        /// <summary>
        /// Indicates whether the provided object is equal to this DfirDependencyCreationArguments.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is DfirDependencyCreationArguments && Equals((DfirDependencyCreationArguments)obj);
        }

        /// <summary>
        /// Returns this object's hash code
        /// </summary>
        public override int GetHashCode()
        {
            // Nested combining folds the five fields in declaration order; a null
            // PersistedInformation or DependencyType hashes as zero.
            return HashCodeHelper.CombineHashCodes(
                HashCodeHelper.CombineHashCodes(
                    HashCodeHelper.CombineHashCodes(
                        HashCodeHelper.CombineHashCodes(
                            this.DependeeName.GetHashCode(),
                            this.IsDependencyNeededAtRuntime.GetHashCode()),
                        this.Status.GetHashCode()),
                    this.PersistedInformation?.GetHashCode() ?? 0),
                this.DependencyType?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Checks the given DfirDependencyEntries for equality
        /// </summary>
        public static bool operator ==(DfirDependencyCreationArguments left, DfirDependencyCreationArguments right)
        {
            // Object casts keep these null checks from calling this operator again.
            var leftIsNull = (object)left == null; var rightIsNull = (object)right == null;
            if (leftIsNull || rightIsNull)
            {
                // Two nulls are equal; one null and one instance are not.
                return leftIsNull && rightIsNull;
            }

            return left.Equals(right);
        }

        /// <summary>
        /// Checks the given DfirDependencyEntries for inequality
        /// </summary>
        public static bool operator !=(DfirDependencyCreationArguments left, DfirDependencyCreationArguments right)
        {
            return !(left == right);
        }
    }
}
