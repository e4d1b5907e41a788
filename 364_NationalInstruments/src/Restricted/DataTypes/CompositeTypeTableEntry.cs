/*
 * Holds the properties of one composite type entry: plain settable names and flags, collections
 * that read as shared empty lists while unset, and a Flags bit field behind the cluster,
 * reference-class and interface tests. The three override methods at the end work on the same
 * seven non-type properties in the same order: the equality check, the difference text and the
 * hash. A property added to one of them has to be added to the other two, or entries that compare
 * equal could hash differently.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataTypes
{
    /// <summary>
    /// This class is the object representation of an ValriTor in the on disk type table save format.
    /// </summary>
    class CompositeTypeTableEntry : TypeTableEntry
    {
        /// <summary>
        /// Shared fallbacks that the getters return while a backing field is null. Every entry
        /// hands out these same instances, so casting one back to List and changing it would change
        /// the empty value for all entries.
        /// </summary>
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.NIAccessScope> _emptyMemberAccessScopes = new List<NationalInstruments.DataTypes.NIAccessScope>();
        private static readonly IReadOnlyCollection<String> _emptyFunctionNames = new List<String>();
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _emptyMembers = new List<NationalInstruments.DataTypes.ValriTor>();
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _emptyGenericParameters = new List<NationalInstruments.DataTypes.ValriTor>();
        private static readonly IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _emptyInterfaces = new List<NationalInstruments.DataTypes.ValriTor>();
        private static readonly IReadOnlyCollection<QualifiedName> _emptyFriends = new List<QualifiedName>();
        /// <summary>
        /// Each flag is its own bit, so they combine. For example, Flags 0x0003 means both cluster
        /// and reference class are set.
        /// </summary>
        private const int ClusterFlag = 0x0001;
        private const int ReferenceClassFlag = 0x0002;
        private const int InterfaceFlag = 0x0004;
        /// <summary>
        /// A null here means unset. The matching getter replaces it with the shared empty list, so
        /// readers never see null.
        /// </summary>
        private IReadOnlyCollection<NationalInstruments.DataTypes.NIAccessScope> _memberAccessScopes;
        private IReadOnlyCollection<String> _functionNames;
        private IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _members;
        private IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _genericParameters;
        private IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> _interfaces;
        private IReadOnlyCollection<QualifiedName> _friends;

        public CompositeTypeTableEntry(NationalInstruments.DataTypes.ValriTorFactory factory)
            : base(factory)
        {
        }

        public override NationalInstruments.DataTypes.ValriTorKind Kind
        {
            get
            {
                return NationalInstruments.DataTypes.ValriTorKind.Composite;
            }
        }

        public override void AcceptVisitor(NationalInstruments.DataTypes.VisitedValriTor type, NationalInstruments.DataTypes.INITypeVisitor visitor)
        {
            visitor.VisitComposite(type);
        }

        public sealed override string UserDefinedName
        {
            get; set;
        }

        public sealed override IReadOnlyCollection<NationalInstruments.DataTypes.NIAccessScope> MemberAccessScopes
        {
            get
            {
                // Assigning null through the setter therefore resets the property to empty. In
                // comparisons, an unset list and an explicitly empty one read the same.
                if (_memberAccessScopes != null) return _memberAccessScopes;
                return _emptyMemberAccessScopes;
            }
            set
            {
                _memberAccessScopes = value;
            }
        }

        public sealed override IReadOnlyCollection<String> FunctionNames
        {
            get
            {
                if (_functionNames != null) return _functionNames;
                return _emptyFunctionNames;
            }
            set
            {
                _functionNames = value;
            }
        }

        /// <summary>
        /// Raw bit field. The comparison and hash methods use the whole int, so bits other than the
        /// three named ones still make entries differ.
        /// </summary>
        public sealed override int Flags
        {
            get; set;
        }

        /// <summary>
        /// Members, GenericTypeDefinition, GenericParameters, BaseType and Interfaces hold type
        /// references. None of the three comparison methods below reads them.
        /// </summary>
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

        public sealed override NationalInstruments.DataTypes.ValriTor GenericTypeDefinition
        {
            get; set;
        }

        public sealed override IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> GenericParameters
        {
            get
            {
                if (_genericParameters != null) return _genericParameters;
                return _emptyGenericParameters;
            }
            set
            {
                _genericParameters = value;
            }
        }

        public sealed override bool IsOpenGenericType
        {
            get; set;
        }

        public sealed override NationalInstruments.DataTypes.ValriTor BaseType
        {
            get; set;
        }

        public sealed override IReadOnlyCollection<NationalInstruments.DataTypes.ValriTor> Interfaces
        {
            get
            {
                if (_interfaces != null) return _interfaces;
                return _emptyInterfaces;
            }
            set
            {
                _interfaces = value;
            }
        }

        public sealed override IReadOnlyCollection<QualifiedName> Friends
        {
            get
            {
                if (_friends != null) return _friends;
                return _emptyFriends;
            }
            set
            {
                _friends = value;
            }
        }

        public sealed override bool IsSealed
        {
            get; set;
        }

        public override bool Cluster
        {
            get
            {
                // Masks out one bit. For example, Flags 0x0005 & 0x0001 gives 0x0001, so Cluster
                // is true, while Flags 0x0006 gives 0 and false.
                return (Flags & ClusterFlag) ==  ClusterFlag;
            }
        }

        public override void SetCluster()
        {
            // The OR only adds the bit and keeps the others. For example, 0x0004 becomes 0x0005.
            // No member of this class clears a flag once it is set.
            this.Flags |= ClusterFlag;
        }

        public override bool ReferenceClass
        {
            get
            {
                return (Flags & ReferenceClassFlag) == ReferenceClassFlag;
            }
        }

        public override void SetReferenceClass()
        {
            this.Flags |= ReferenceClassFlag;
        }

        public override bool Interface
        {
            get
            {
                return (Flags & InterfaceFlag) == InterfaceFlag;
            }
        }

        public override void SetInterface()
        {
            this.Flags |= InterfaceFlag;
        }

        /// <summary>
        /// Checks if the other TypeTableEntry is equal to this one, excluding the type reference properties.
        /// </summary>
        public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
        {
            // Any other entry class fails at once. After that, properties are tested in sequence
            // and the first mismatch falls through to false. Lists go through SequenceEqual, so
            // the same elements in a different order make the entries unequal.
            if (other is CompositeTypeTableEntry)
            {
                if (FunctionNames.SequenceEqual(other.FunctionNames))
                {
                    if (Flags.Equals(other.Flags))
                    {
                        if (IsOpenGenericType.Equals(other.IsOpenGenericType))
                        {
                            if (Friends.SequenceEqual(other.Friends))
                            {
                                if (IsSealed.Equals(other.IsSealed))
                                {
                                    if (MemberAccessScopes.SequenceEqual(other.MemberAccessScopes))
                                    {
                                        // Only reached when the first six properties all match, so
                                        // the name decides the result.
                                        return UserDefinedName.Equals(other.UserDefinedName);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached on a different entry class or on any mismatch above.
            return false;
        }

        /// <summary>
        /// Returns a string (that is not tagged for localization) explaining how this TypeTableEntry differs from
        /// the other one, excluding the type reference properties.
        /// </summary>
        public override String DescribeNonTypePropertyDifference(TypeTableEntry other)
        {
            // Unlike the equality check, this does not test the other entry's class. Each
            // mismatching property adds one newline-terminated line, and an empty result means
            // none of the seven differ. The collections are formatted as objects, not element by
            // element.
            StringBuilder difference = new StringBuilder();
            // Uses the same SequenceEqual test as the equality check, so order differences are
            // reported here too.
            if (!FunctionNames.SequenceEqual(other.FunctionNames)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "FunctionNames different: {0} and {1}\n", FunctionNames, other.FunctionNames));
            if (!Flags.Equals(other.Flags)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Flags different: {0} and {1}\n", Flags, other.Flags));
            if (!IsOpenGenericType.Equals(other.IsOpenGenericType)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "IsOpenGenericType different: {0} and {1}\n", IsOpenGenericType, other.IsOpenGenericType));
            if (!Friends.SequenceEqual(other.Friends)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Friends different: {0} and {1}\n", Friends, other.Friends));
            if (!IsSealed.Equals(other.IsSealed)) difference.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "IsSealed different: {0} and {1}\n", IsSealed, other.IsSealed));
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
            // Starts from the base class hash and then folds in the seven properties, innermost
            // call first, in the order the equality check uses. List properties go through the
            // helper list hashes, so the elements count and not the list instances. Type reference
            // properties stay out, matching the equality check, so entries it calls equal also get
            // equal hashes.
            return ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.ContinueStableHashCodeComputation
                (ComputeValriTorHashCode.BeginHashCodeComputation(
                base.ComputeNonTypePropertiesHashCode()),
                    ComputeValriTorHashCode.ComputeFunctionNameListHashCode(FunctionNames)),
                Flags.GetHashCode()),
                IsOpenGenericType.GetHashCode()),
                ComputeValriTorHashCode.ComputeNameListHashCode(Friends)),
                IsSealed.GetHashCode()),
                ComputeValriTorHashCode.ComputeAccessScopeListHashCode(MemberAccessScopes)),
                UserDefinedName.GetHashCode());
        }
    }
}
