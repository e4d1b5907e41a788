using System;
using System.Collections.Concurrent;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents the name of a <see cref="KindInfo"/> instance.
    /// </summary>
    [StableApi]
    public sealed class KindName : IEquatable<KindName>
    {
        /// <summary>
        /// Shared across threads; GetOrAdd keeps one KindName per XName, which is what makes
        /// reference equality correct.
        /// </summary>
        private static readonly ConcurrentDictionary<XName, KindName> _names = new ConcurrentDictionary<XName, KindName>();
        private static readonly Func<XName, KindName> _nameFactory = x => new KindName(x);

        /// <summary>
        /// Gets a kind name instance.
        /// </summary>
        /// <param name="localName">Name of the kind.</param>
        /// <param name="namespaceName">Namespace of the kind.</param>
        /// <returns>A new or existing instance</returns>
        public static KindName Get(string localName, string namespaceName)
        {
            return Get(XName.Get(localName, namespaceName));
        }

        /// <summary>
        /// Gets a kind name instance in an XML namespace (as the kinds declare their names).
        /// </summary>
        /// <param name="localName">Name of the kind.</param>
        /// <param name="xmlNamespace">Namespace of the kind.</param>
        /// <returns>A new or existing instance</returns>
        public static KindName Get(string localName, XNamespace xmlNamespace)
        {
            return Get(xmlNamespace + localName);
        }

        /// <summary>
        /// Creates a KindName from a KindInfo name.
        /// </summary>
        public static implicit operator KindName(KindInfo kind)
        {
            return kind.Name;
        }

        /// <summary>
        /// Gets the local name of the <see cref="KindName"/>.
        /// </summary>
        public string LocalName => InnerName.LocalName;
        
        /// <summary>
        /// Gets the namespace name of a <see cref="KindName"/>.
        /// </summary>
        public string NamespaceName => InnerName.NamespaceName;

        /// <summary>
        /// Gets the namespace of a <see cref="KindName"/>.
        /// </summary>
        public XNamespace Namespace => InnerName.Namespace;
        
        /// <summary>
        /// Gets the encapsulated XName.
        /// </summary>
        public XName InnerName { get; }
        
        /// <summary>
        /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality is by reference only, valid because every instance comes from the intern
            // table.
            return ReferenceEquals(this, obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            // Hashing the XName matches reference equality, since equal XNames map to the same
            // instance.
            return InnerName.GetHashCode();
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            return InnerName.ToString();
        }

        /// <summary>
        /// Indicates whether two instances of <see cref="KindName"/> are equal.
        /// </summary>
        /// <param name="left">The left hand side operand.</param>
        /// <param name="right">The right hand side operand.</param>
        /// <returns><see langword="true"/> if they are equal; otherwise, <see langword="false"/>.</returns>
        public static bool operator ==(KindName left, KindName right)
        {
            // Two nulls compare equal; null against any instance is unequal.
            return ReferenceEquals(left, right);
        }

        /// <summary>
        /// Indicates whether two instances of <see cref="KindName"/> are not equal.
        /// </summary>
        /// <param name="left">The left hand side operand.</param>
        /// <param name="right">The right hand side operand.</param>
        /// <returns><see langword="true"/> if they are not equal; otherwise, <see langword="false"/>.</returns>
        public static bool operator !=(KindName left, KindName right)
        {
            return !ReferenceEquals(left, right);
        }

        private static KindName Get(XName name)
        {
            // Under a race the factory may run twice, but GetOrAdd returns only one stored
            // instance to every caller.
            return _names.GetOrAdd(name, _nameFactory);
        }

        private KindName(XName name)
        {
            InnerName = name;
        }

        bool IEquatable<KindName>.Equals(KindName other)
        {
            return ReferenceEquals(this, other);
        }
    }
}
