using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A XAML name: a local name and the namespace it is in.
    /// </summary>
    public struct NameWithNamespace : IEquatable<NameWithNamespace>
    {
        /// <summary>
        /// Initializes a new name.
        /// </summary>
        /// <param name="name">The local name.</param>
        /// <param name="namespaceName">The namespace.</param>
        public NameWithNamespace(string name, string namespaceName)
        {
            Name = name;
            Namespace = namespaceName ?? string.Empty;
        }

        /// <summary>Gets the local name.</summary>
        public string Name { get; }

        /// <summary>Gets the namespace.</summary>
        public string Namespace { get; }

        /// <inheritdoc />
        public bool Equals(NameWithNamespace other) => Name == other.Name && (Namespace ?? string.Empty) == (other.Namespace ?? string.Empty);

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is NameWithNamespace other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => (Name ?? string.Empty).GetHashCode() ^ (Namespace ?? string.Empty).GetHashCode();

        /// <inheritdoc />
        public override string ToString() => string.IsNullOrEmpty(Namespace) ? Name : "{" + Namespace + "}" + Name;
    }
}
