using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This class is the object representation of an ValriTor in the on disk type table save format.
    /// </summary>
    class UnionTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Empty defaults keep the getters from returning null.
        /// </summary>
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.NIAccessScope> _emptyMemberAccessScopes = new List<NationalInstruments.DataTypes.NIAccessScope>();
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _emptyMembers = new List<NationalInstruments.DataTypes.ValriTor>();
        private IReadOnlyCollection<NationalInstruments.DataTypes.NIAccessScope> _memberAccessScopes;
        private IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _members;

        public UnionTypeTableEntry(NationalInstruments.DataTypes.ValriTorFactory factory)
            : base(factory)
        {
        }

        public override NationalInstruments.DataTypes.ValriTorKind Kind
        {
            get
            {
                return NationalInstruments.DataTypes.ValriTorKind.Union;
            }
        }

        /// <summary>
        /// Dispatches to the Union overload with the wrapped type.
        /// </summary>
        public override void AcceptVisitor(NationalInstruments.DataTypes.VisitedValriTor type, NationalInstruments.DataTypes.INITypeVisitor visitor)
        {
            visitor.VisitUnion(type);
        }

        public sealed override string UserDefinedName
        {
            get; set;
        }

        public sealed override IReadOnlyCollection<NationalInstruments.DataTypes.NIAccessScope> MemberAccessScopes
        {
            get
            {
                if (_memberAccessScopes != null) return _memberAccessScopes;
                return _emptyMemberAccessScopes;
            }
            set
            {
                _memberAccessScopes = value;
            }
        }

        public sealed override IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> Members
        {
            get
            {
                if (_members != null) return _members;
                return _emptyMembers;
            }
            set
            {
                _members = value;
            }
        }

        /// <summary>
        /// Checks if the other TypeTableEntry is equal to this one, excluding the type reference properties.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Only the access scopes and the name are compared; Members holds type references.
            if (other is UnionTypeTableEntry)
            {
                // An order-sensitive comparison. An unset scope list equals an empty one.
                if (MemberAccessScopes.SequenceEqual(other.MemberAccessScopes))
                {
                    return UserDefinedName.Equals(other.UserDefinedName);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a string (that is not tagged for localization) explaining how this TypeTableEntry differs from
        /// the other one, excluding the type reference properties.
        /// </summary>
        public override String DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            StringBuilder difference = new StringBuilder();
            // The scopes are formatted as the collection object itself, not as its elements.
            if (!MemberAccessScopes.SequenceEqual(other.MemberAccessScopes)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "MemberAccessScopes different: {0} and {1}\n", MemberAccessScopes, other.MemberAccessScopes));
            if (!UserDefinedName.Equals(other.UserDefinedName)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "UserDefinedName different: {0} and {1}\n", UserDefinedName, other.UserDefinedName));
            return difference.ToString();
        }

        /// <summary>
        /// Computes a hash code that is the same for equal TypeTableEntries unless the hash code values in the table are changed. The hash code
        /// computation may not use any type references and will be invalidated by ComputeHashCodes operations.
        /// </summary>
        public override int ComputeNonTypePropertiesHashCode()
        {
            // The scope list is hashed by content, matching SequenceEqual, before the name goes
            // in.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.BeginHashCodeComputation(
                base.ComputeNonTypePropertiesHashCode()),
                ComputeValriTorHashCode.ComputeAccessScopeListHashCode(MemberAccessScopes)),
                UserDefinedName.GetHashCode());
        }
    }
}
