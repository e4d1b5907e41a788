using System;
using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Unique identifier for overriden MembeFunctions.
    /// </summary>
    public struct TypeDefinitionMemberOverrideInfo
    {
        /// <summary>
        /// Create a new <see cref="TypeDefinitionMemberOverrideInfo"/>.
        /// </summary>
        /// <param name="baseMethodQualifiedName">The <see cref="QualifiedName"/> of the method.</param>
        /// <param name="parentPropertyName">The name of the <see cref="TypeDefinitionMemberProperty"/> that owns the accessor <see cref="TypeDefinitionMemberFunction"/>.</param>
        public TypeDefinitionMemberOverrideInfo(QualifiedName baseMethodQualifiedName, string parentPropertyName)
        {
            // Identity is the base method plus the owning property name, so two accessors of one
            // base method under different properties stay distinct.
            BaseMethodQualifiedName = baseMethodQualifiedName;
            ParentPropertyName = parentPropertyName;
        }

        /// <summary>
        /// Get the <see cref="QualifiedName"/> for the base class method
        /// </summary>
        public QualifiedName BaseMethodQualifiedName { get; }

        /// <summary>
        /// Get the name of the <see cref="TypeDefinitionMemberProperty"/> that owns the accessor
        /// </summary>
        public string ParentPropertyName { get; }

        /// <summary>
        /// Returns true if the instances are equal.
        /// </summary>
        public bool Equals(TypeDefinitionMemberOverrideInfo other)
        {
            // Hash code check is faster than string check. If the hash codes are not the same,
            // the strings cannot be equal.
            if (GetHashCode() != other.GetHashCode())
            {
                // Unequal hashes can never belong to equal values, so this exits early. Equal
                // hashes still fall through to the full field comparison.
                return false;
            }

            // ParentPropertyName.Equals is an instance call, so a null ParentPropertyName throws
            // here and in GetHashCode. A default instance of this struct has null fields.
            return BaseMethodQualifiedName.Equals(other.BaseMethodQualifiedName)
                && ParentPropertyName.Equals(other.ParentPropertyName);
        }

        /// <summary>
        /// Overrides <see cref="object.Equals(object)"/>.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is TypeDefinitionMemberOverrideInfo r && Equals(r);
        }

        /// <summary>
        /// Overrides <see cref="object.GetHashCode"/>.
        /// </summary>
        public override int GetHashCode()
        {
            // Both field hashes are combined, so equal values always hash alike, which the early
            // exit in Equals depends on.
            return HashCodeHelper.CombineHashCodes(
                BaseMethodQualifiedName.GetHashCode(),
                ParentPropertyName.GetHashCode());
        }

        /// <summary>
        /// Returns true if the instances are equal.
        /// </summary>
        public static bool operator ==(TypeDefinitionMemberOverrideInfo left, TypeDefinitionMemberOverrideInfo right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Returns true if the instances are not equal.
        /// </summary>
        public static bool operator !=(TypeDefinitionMemberOverrideInfo left, TypeDefinitionMemberOverrideInfo right)
        {
            return !(left == right);
        }
    }
}
