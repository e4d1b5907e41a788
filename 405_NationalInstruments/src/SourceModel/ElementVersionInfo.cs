using System;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Represents version information for an element.
    /// </summary>
    public struct ElementVersionInfo : IEquatable<ElementVersionInfo>
    {
        /// <summary>
        /// Constructs a new version of this type.
        /// </summary>
        /// <param name="namespaceName">Namespace of the element.</param>
        /// <param name="oldestCompatibleVersion">Oldest compatible version of the element in the namespace.</param>
        public ElementVersionInfo(string namespaceName, Version oldestCompatibleVersion)
        {
            NamespaceName = namespaceName;
            OldestCompatibleVersion = oldestCompatibleVersion;
        }

        /// <summary>
        /// The namespace of the element.
        /// </summary>
        public string NamespaceName { get; }

        /// <summary>
        /// The oldest compatible version of the element within the namespace.
        /// </summary>
        public Version OldestCompatibleVersion { get; }

        /// <summary>
        /// Checks the equivalence of two <see cref="ElementVersionInfo"/>.
        /// </summary>
        /// <param name="other">The other <see cref="ElementVersionInfo"/> of the comparison.</param>
        /// <returns>True if the ElementVersionInfo instances are equivalent; otherwise false.</returns>
        public bool Equals(ElementVersionInfo other)
        {
            // Compares namespaces ordinally and versions with Version's value equality, where two
            // null versions are equal.
            return this == other;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current instance.
        /// </summary>
        /// <param name="obj">The object to compare to the current instance.</param>
        /// <returns>True if obj is the same type and represents the same value as the current instance; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is ElementVersionInfo))
            {
                return false;
            }

            var elementVersionInfo = (ElementVersionInfo)obj;
            return Equals(elementVersionInfo);
        }

        /// <summary>
        /// Returns a hash code for the current instance.
        /// Conforms to the Guidelines for GetHashCode (see remarks section).
        /// </summary>
        /// <returns>A hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            // A null NamespaceName or OldestCompatibleVersion contributes zero, matching == which
            // accepts nulls.
            return HashCodeHelper.CombineHashCodes(NamespaceName?.GetHashCode() ?? 0, OldestCompatibleVersion?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="ElementVersionInfo"/> are equal.
        /// </summary>
        /// <param name="lhs">The first <see cref="ElementVersionInfo"/> to compare.</param>
        /// <param name="rhs">The second <see cref="ElementVersionInfo"/> to compare.</param>
        /// <returns>True if <paramref name="lhs"/> and <paramref name="rhs"/> have the same value; otherwise, false.</returns>
        public static bool operator ==(ElementVersionInfo lhs, ElementVersionInfo rhs)
        {
            // Equal values must keep equal hash codes; adding a field here requires adding it to
            // GetHashCode too.
            return lhs.NamespaceName == rhs.NamespaceName && lhs.OldestCompatibleVersion == rhs.OldestCompatibleVersion;
        }

        /// <summary>
        /// Determines whether two specified instances of <see cref="ElementVersionInfo"/> are not equal.
        /// </summary>
        /// <param name="lhs">The first <see cref="ElementVersionInfo"/> to compare.</param>
        /// <param name="rhs">The second <see cref="ElementVersionInfo"/> to compare.</param>
        /// <returns>True if <paramref name="lhs"/> and <paramref name="rhs"/> do not have the same value; otherwise, false.</returns>
        public static bool operator !=(ElementVersionInfo lhs, ElementVersionInfo rhs)
        {
            return !(lhs == rhs);
        }
    }
}
