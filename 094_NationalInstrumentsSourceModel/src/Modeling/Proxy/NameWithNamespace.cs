using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// A lightweight class containing a name and a namespace
    /// </summary>
    [DebuggerDisplay("{Namespace}:{Name}")]
    public sealed class NameWithNamespace
    {
        private string _name;
        private string _namespace;

        /// <summary>
        /// Gets and sets the name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets and sets the namespace
        /// </summary>
        public string Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="typeName">The type name</param>
        /// <param name="typeNamespace">The type namespace</param>
        public NameWithNamespace(string typeName, string typeNamespace)
        {
            _name = typeName;
            _namespace = typeNamespace;
        }

        /// <summary>
        /// Check if two objects are equal
        /// </summary>
        /// <param name="obj">Object to check against</param>
        /// <returns>True if equal</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            NameWithNamespace nameToCompare = (NameWithNamespace)obj;
            // Equality is ordinal on both parts, so a null Name or Namespace matches only another
            // null in the same slot.
            return nameToCompare.Name == this.Name && nameToCompare.Namespace == this.Namespace;
        }

        /// <summary>
        /// Get hash code for this object
        /// </summary>
        /// <returns>The hash code</returns>
        public override int GetHashCode()
        {
            // Throws if Name or Namespace is null, so a key in a dictionary or hash set needs both
            // set. Changing either after insertion strands the entry under its old hash.
            return Name.GetHashCode() ^ Namespace.GetHashCode();
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(NameWithNamespace lhs, NameWithNamespace rhs)
        {
            // A null left side is equal only to a null right side, which avoids calling Equals on
            // null.
            return !ReferenceEquals(lhs, null) ? lhs.Equals(rhs) : ReferenceEquals(rhs, null);
        }

        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(NameWithNamespace lhs, NameWithNamespace rhs)
        {
            // Mirrors operator == so that != is always its exact negation, including for null
            // operands.
            return !ReferenceEquals(lhs, null) ? !lhs.Equals(rhs) : !ReferenceEquals(rhs, null);
        }
    }
}
