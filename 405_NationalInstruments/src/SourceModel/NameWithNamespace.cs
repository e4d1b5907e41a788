using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A XAML name: a local name and the namespace it is in. A reference, so that a generation helper can answer
    /// "no attribute" with null (a label's XAML helper leaves its width and height out so); a plain string converts to
    /// a name with no namespace (an attribute of the element's own namespace).
    /// </summary>
    public sealed class NameWithNamespace : IEquatable<NameWithNamespace>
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

        /// <summary>
        /// Initializes a new name with no namespace.
        /// </summary>
        /// <param name="name">The local name.</param>
        public NameWithNamespace(string name)
            : this(name, string.Empty)
        {
        }

        /// <summary>Gets the local name.</summary>
        public string Name { get; }

        /// <summary>Gets the namespace.</summary>
        public string Namespace { get; }

        /// <summary>A name with no namespace.</summary>
        /// <param name="name">The local name.</param>
        public static implicit operator NameWithNamespace(string name) => name == null ? null : new NameWithNamespace(name);

        /// <summary>Compares two names by their local names and namespaces.</summary>
        /// <param name="left">A name, or null.</param>
        /// <param name="right">A name, or null.</param>
        /// <returns>Whether they are equal.</returns>
        public static bool operator ==(NameWithNamespace left, NameWithNamespace right) => left is null ? right is null : left.Equals(right);

        /// <summary>Compares two names by their local names and namespaces.</summary>
        /// <param name="left">A name, or null.</param>
        /// <param name="right">A name, or null.</param>
        /// <returns>Whether they differ.</returns>
        public static bool operator !=(NameWithNamespace left, NameWithNamespace right) => !(left == right);

        /// <inheritdoc />
        public bool Equals(NameWithNamespace other) => !(other is null) && Name == other.Name && Namespace == other.Namespace;

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is NameWithNamespace other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => (Name ?? string.Empty).GetHashCode() ^ Namespace.GetHashCode();

        /// <inheritdoc />
        public override string ToString() => string.IsNullOrEmpty(Namespace) ? Name : "{" + Namespace + "}" + Name;
    }
}
