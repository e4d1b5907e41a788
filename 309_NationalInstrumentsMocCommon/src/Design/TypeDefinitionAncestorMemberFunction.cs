using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Class of type definition ancestor member function. This class has MemberName, AccessScope and AncestorName
    /// to uniquely define the type definition ancestor member function.
    /// </summary>
    internal sealed class TypeDefinitionAncestorMemberFunction : IEquatable<TypeDefinitionAncestorMemberFunction>
    {
        /// <summary>
        /// The MemberName of the ancestor member function
        /// </summary>
        public string MemberName { get; }
        /// <summary>
        /// The AccessScope of the ancestor member function
        /// </summary>
        public NIAccessScope AccessScope { get; }
        /// <summary>
        /// The AncestorName of the ancestor member function
        /// </summary>
        public QualifiedName AncestorName { get; }
        /// <summary>
        /// Indicates whether or not the ancestor member function is required to be overridden.
        /// </summary>
        public bool IsRequiredOverride { get; }
        /// <summary>
        /// Constructor for TypeDefinitionAncestorMemberFunction.
        /// </summary>
        public TypeDefinitionAncestorMemberFunction(string memberName, NIAccessScope accessScope, QualifiedName ancestorName, bool isRequiredOverride)
        {
            MemberName = memberName;
            AccessScope = accessScope;
            AncestorName = ancestorName;
            // No argument is checked. A null MemberName or AncestorName makes GetHashCode throw.
            IsRequiredOverride = isRequiredOverride;
        }

        #region IEquatable Implementation
        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is TypeDefinitionAncestorMemberFunction typeDefinitionAncestorMemberFunction && Equals(typeDefinitionAncestorMemberFunction);
        }

        /// <inheritdoc />
        public bool Equals(TypeDefinitionAncestorMemberFunction other)
        {
            // The reference check comes first, so comparing an instance with itself skips the
            // field comparisons.
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (other is null)
            {
                return false;
            }
            // IsRequiredOverride is left out to match GetHashCode, keeping hash-based sets
            // consistent.
            return MemberName == other.MemberName && AccessScope == other.AccessScope && AncestorName == other.AncestorName;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes exactly the three fields that Equals compares.
            return HashCodeHelper.CombineHashCodes(MemberName.GetHashCode(), AccessScope.GetHashCode(), AncestorName.GetHashCode());
        }

        /// <inheritdoc />
        public static bool operator ==(TypeDefinitionAncestorMemberFunction left, TypeDefinitionAncestorMemberFunction right)
        {
            // Uses object.Equals, which handles nulls before calling the override, so null == null
            // is true and null == x is false.
            return Equals(left, right);
        }

        /// <inheritdoc />
        public static bool operator !=(TypeDefinitionAncestorMemberFunction left, TypeDefinitionAncestorMemberFunction right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
