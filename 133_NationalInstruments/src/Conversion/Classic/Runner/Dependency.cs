using System;
using System.Diagnostics;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Represents a <see cref="ConversionEntry" /> and the <see cref="DependencyType" />.
    /// </summary>
    [DebuggerDisplay("{DependencyType}: {ConversionEntry}")]
    public struct Dependency : IEquatable<Dependency>
    {
        /// <summary>
        /// The type of the <see cref="ConversionRunner"/>'s dependency.
        /// </summary>
        public DependencyType DependencyType
        {
            get;
            private set;
        }

        /// <summary>
        /// The <see cref="ConversionEntry"/> that is depended on.
        /// </summary>
        public ConversionEntry ConversionEntry
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates a new <see cref="Dependency" /> struct.
        /// </summary>
        /// <param name="entry">The dependency's <see cref="ConversionEntry" />.</param>
        /// <param name="type">The <see cref="DependencyType" />.</param>
        public Dependency(ConversionEntry entry, DependencyType type) : this()
        {
            // The this() initializer zero-fills the struct first. Older C# compilers require that
            // before auto-property setters can be called in a struct constructor.
            DependencyType = type;
            ConversionEntry = entry;
        }

        /// <inheritdoc />
        public bool Equals(Dependency other)
        {
            // Both fields must match. ConversionEntry is compared with its == operator.
            return DependencyType == other.DependencyType &&
                   ConversionEntry == other.ConversionEntry;
        }

        /// <inheritdoc />
        public static bool operator ==(Dependency left, Dependency right)
        {
            return left.Equals(right);
        }

        /// <inheritdoc />
        public static bool operator !=(Dependency left, Dependency right)
        {
            return !left.Equals(right);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Only a boxed Dependency can be equal. Null or any other type gives false.
            return obj is Dependency && Equals((Dependency)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // This XORs the same two fields that Equals compares, so equal values always hash
            // alike.
            return ConversionEntry.GetHashCode() ^ DependencyType.GetHashCode();
        }
    }
}
