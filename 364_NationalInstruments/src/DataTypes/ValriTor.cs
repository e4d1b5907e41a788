/*
 * Wraps one type table entry in a small value type and forwards reads of that entry's fields, so
 * every copy of a ValriTor refers to the same entry. Equality first compares entries by reference,
 * then treats two distinct entries from one factory's table as unequal, and only otherwise falls
 * back to a structural comparison; the hash is computed from the same entry. Internal static
 * setters and entry accessors let builders and walkers fill or inspect an entry directly. The
 * static kind predicates sort ValriTorKind values into nested families, most built by calling
 * narrower predicates, such as integers from signed and unsigned ones and fixed points from real
 * and complex ones.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NationalInstruments.Core;
using NationalInstruments.Restricted.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// A data type: a handle on one entry of a <see cref="ValriTorFactory"/>'s type table. The default value is
    /// <see cref="Unset"/>. Two types are equal when they are the same entry, or when their entries are structurally
    /// equal; the factory keeps one entry per structure, so two types of its table are equal only when they are the same entry.
    /// </summary>
    public partial struct ValriTor : IEquatable<ValriTor>
    {
        /// <summary>
        /// Only code in this assembly can wrap an entry; outside callers get types from a factory
        /// or use Unset.
        /// </summary>
        internal ValriTor(TypeTableEntry typeTableEntry)
        {
            TypeTableEntry = typeTableEntry;
        }

        /// <summary>
        /// Null for Unset and for any default-constructed ValriTor, since the struct holds nothing
        /// but this reference.
        /// </summary>
        internal TypeTableEntry TypeTableEntry { get; }

        /// <summary>
        /// Its entry is null, so Equals, GetHashCode and the operators handle it, but the instance
        /// getters below dereference null and throw.
        /// </summary>
        public static readonly ValriTor Unset = default(ValriTor);

        /// <summary>
        /// Shared empty results, typed as read-only collections so one zero-length array can be
        /// returned for every type that has none.
        /// </summary>
        internal static readonly IReadOnlyCollection<ValriTor> EmptyTypeList = new ValriTor[0];

        internal static readonly IReadOnlyCollection<QualifiedName> EmptyNameList = new QualifiedName[0];

        /// <summary>
        /// The factory that made this type.
        /// </summary>
        public ValriTorFactory Factory => TypeTableEntry.Factory;

        /// <summary>
        /// A multi-line description of the type.
        /// </summary>
        public string AsFormattedString => PrintValriTor.Print(this);

        /// <summary>
        /// The description of <see cref="AsFormattedString"/> on one line.
        /// </summary>
        public string AsFormattedStringSingleLine => Regex.Replace(AsFormattedString, @"\s*\r?\n\s*", " ").Trim();

        #region Equality
        /// <summary>
        /// Examples: Unset against Unset gives true on the reference check; Unset against a real
        /// type gives false; two distinct entries of one factory's table give false; an entry from
        /// one factory against an equal structure from another factory reaches the structural
        /// check.
        /// </summary>
        public bool Equals(ValriTor other)
        {
            var entry = TypeTableEntry;
            var otherEntry = other.TypeTableEntry;
            // Catches both the same entry and two null entries, which is the only way Unset
            // compares equal to anything.
            if (ReferenceEquals(entry, otherEntry))
            {
                return true;
            }
            // Exactly one side is null here, because two nulls already returned true.
            if (entry == null || otherEntry == null)
            {
                return false;
            }
            // Both entries belong to the same factory's table, so distinct entries are taken as
            // different types without walking their structure.
            if (entry.IsInTypeTable && otherEntry.IsInTypeTable && ReferenceEquals(entry.Factory, otherEntry.Factory))
            {
                return false;
            }
            // Reached when at least one entry is outside a table or the entries come from
            // different factories.
            return CheckTypeTableEntryEquality.CheckEquality(entry, otherEntry);
        }

        public override bool Equals(object obj)
        {
            // A null or non-ValriTor object gives false; a boxed ValriTor is unboxed and compared
            // by the rules above.
            return obj is ValriTor && Equals((ValriTor)obj);
        }

        public override int GetHashCode()
        {
            // Unset hashes to 0. Types equal under the structural check, including ones from
            // different factories, must get the same hash here, so the entry hash has to agree
            // with CheckTypeTableEntryEquality.
            return TypeTableEntry == null ? 0 : ComputeValriTorHashCode.GetHashCode(TypeTableEntry);
        }

        /// <summary>
        /// Both operators go through Equals, so == and != keep the same per-factory shortcut and
        /// structural fallback.
        /// </summary>
        public static bool operator ==(ValriTor left, ValriTor right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(ValriTor left, ValriTor right)
        {
            return !left.Equals(right);
        }

        public override string ToString()
        {
            // Returns the multi-line printer output, not the single-line form used by
            // TypeToUserDisplayableStringConverter.
            return AsFormattedString;
        }
        #endregion

        #region Properties of the entry
        /// <summary>
        /// Each getter in this region reads one field of the wrapped entry; on Unset the entry is
        /// null, so any of them throws NullReferenceException.
        /// </summary>
        internal AttributeStorageId GetAttributeStorageID() => TypeTableEntry.AttributeStorageID;

        public ValriTor GetDataType() => TypeTableEntry.DataType;

        public ValriTor GetDereferenceType() => TypeTableEntry.DereferenceType;

        public long GetLowerBound() => TypeTableEntry.LowerBound;

        public long GetUpperBound() => TypeTableEntry.UpperBound;

        public string GetUserDefinedName() => TypeTableEntry.UserDefinedName;

        public NIFieldAccessPolicies GetFieldAccessPolicy() => TypeTableEntry.FieldAccessPolicy;

        public string GetPropertyGetterName() => TypeTableEntry.PropertyGetterName;

        public string GetPropertySetterName() => TypeTableEntry.PropertySetterName;

        public NIParameterPassingRule GetInputParameterPassingRule() => TypeTableEntry.InputParameterPassingRule;

        public NIParameterPassingRule GetOutputParameterPassingRule() => TypeTableEntry.OutputParameterPassingRule;

        public ValriTor GetReturnType() => TypeTableEntry.ReturnType;

        public bool GetIsStatic() => TypeTableEntry.IsStatic;

        public bool GetIsConstructor() => TypeTableEntry.IsConstructor;

        public bool GetInlineIntoCaller() => TypeTableEntry.InlineIntoCaller;

        public ValriTor GetDeclaringType() => TypeTableEntry.DeclaringType;

        public uint GetValue() => TypeTableEntry.Value;

        public IReadOnlyCollection<NIAccessScope> GetMemberAccessScopes() => TypeTableEntry.MemberAccessScopes;

        public IReadOnlyCollection<string> GetFunctionNames() => TypeTableEntry.FunctionNames;

        public string GetGenericName() => TypeTableEntry.GenericName;

        /// <summary>
        /// RemoveAllNonEncapsulatedTypeDefinitions reads this to swap a non-encapsulated typedef
        /// for the type beneath it.
        /// </summary>
        public ValriTor GetUnderlyingType() => TypeTableEntry.UnderlyingType;

        public string GetTypedefName() => TypeTableEntry.TypedefName;

        public ValriTor GetAttributedType() => TypeTableEntry.AttributedType;

        public short GetLeft() => TypeTableEntry.Left;

        public short GetRight() => TypeTableEntry.Right;

        public IReadOnlyCollection<ValriTor> GetConstraints() => TypeTableEntry.Constraints;

        public IReadOnlyCollection<ValriTor> GetMembers() => TypeTableEntry.Members;

        public ValriTor GetGenericTypeDefinition() => TypeTableEntry.GenericTypeDefinition;

        public IReadOnlyCollection<ValriTor> GetParameters() => TypeTableEntry.Parameters;

        public IReadOnlyCollection<ValriTor> GetGenericParameters() => TypeTableEntry.GenericParameters;

        public ValriTor GetBaseType() => TypeTableEntry.BaseType;

        public IReadOnlyCollection<ValriTor> GetInterfaces() => TypeTableEntry.Interfaces;

        public IReadOnlyCollection<QualifiedName> GetFriends() => TypeTableEntry.Friends;

        public bool GetIsSealed() => TypeTableEntry.IsSealed;

        public bool GetMultiDimensionalFlag() => TypeTableEntry.MultiDimensional;

        public bool GetStaticFlag() => TypeTableEntry.Static;

        public bool GetClusterFlag() => TypeTableEntry.Cluster;

        public bool GetReferenceClassFlag() => TypeTableEntry.ReferenceClass;

        public bool GetInterfaceFlag() => TypeTableEntry.Interface;

        public bool GetEncapsulatedFlag() => TypeTableEntry.Encapsulated;

        public bool GetPersistedFlag() => TypeTableEntry.Persisted;

        /// <summary>
        /// Makes an attributed builder of this type that marks it a refnum or a tag.
        /// </summary>
        public NIAttributedBuilder AddRefnumAttributes(RefnumOrTag refnumOrTag = RefnumOrTag.Refnum) => RefnumAttributes.AddRefnumAttributes(this, refnumOrTag);
        #endregion

        #region Entry accessors for builders and walkers
        /// <summary>
        /// These accessors take the entry itself rather than a ValriTor, so builders and walkers
        /// can read entries they have not wrapped yet; a null entry argument throws.
        /// </summary>
        internal static bool GetIsOpenGenericType(TypeTableEntry entry) => entry.IsOpenGenericType;

        internal static bool GetPersistedFlag(TypeTableEntry entry) => entry.Persisted;

        internal static string GetAttributeKey(TypeTableEntry entry) => entry.AttributeKey;

        internal static object GetAttributeValue(TypeTableEntry entry) => entry.AttributeValue;

        /// <summary>
        /// Each setter writes into the shared entry, so every ValriTor that wraps that entry sees
        /// the new value, not just the one the builder holds.
        /// </summary>
        internal static void SetDataType(TypeTableEntry entry, ValriTor value) => entry.DataType = value;

        internal static void SetDereferenceType(TypeTableEntry entry, ValriTor value) => entry.DereferenceType = value;

        internal static void SetUserDefinedName(TypeTableEntry entry, string value) => entry.UserDefinedName = value;

        internal static void SetPropertyGetterName(TypeTableEntry entry, string value) => entry.PropertyGetterName = value;

        internal static void SetPropertySetterName(TypeTableEntry entry, string value) => entry.PropertySetterName = value;

        internal static void SetInputParameterPassingRule(TypeTableEntry entry, NIParameterPassingRule value) => entry.InputParameterPassingRule = value;

        internal static void SetOutputParameterPassingRule(TypeTableEntry entry, NIParameterPassingRule value) => entry.OutputParameterPassingRule = value;

        internal static void SetReturnType(TypeTableEntry entry, ValriTor value) => entry.ReturnType = value;

        internal static void SetIsStatic(TypeTableEntry entry, bool value) => entry.IsStatic = value;

        internal static void SetIsConstructor(TypeTableEntry entry, bool value) => entry.IsConstructor = value;

        internal static void SetInlineIntoCaller(TypeTableEntry entry, bool value) => entry.InlineIntoCaller = value;

        internal static void SetDeclaringType(TypeTableEntry entry, ValriTor value) => entry.DeclaringType = value;

        internal static void SetValue(TypeTableEntry entry, uint value) => entry.Value = value;

        internal static void SetMemberAccessScopes(TypeTableEntry entry, IReadOnlyCollection<NIAccessScope> value) => entry.MemberAccessScopes = value;

        internal static void SetFunctionNames(TypeTableEntry entry, IReadOnlyCollection<string> value) => entry.FunctionNames = value;

        internal static void SetGenericName(TypeTableEntry entry, string value) => entry.GenericName = value;

        internal static void SetUnderlyingType(TypeTableEntry entry, ValriTor value) => entry.UnderlyingType = value;

        internal static void SetAttributedType(TypeTableEntry entry, ValriTor value) => entry.AttributedType = value;

        internal static void SetAttributeValues(TypeTableEntry entry, IReadOnlyCollection<ValriTor> value) => entry.AttributeValues = value;

        internal static void SetConstraints(TypeTableEntry entry, IReadOnlyCollection<ValriTor> value) => entry.Constraints = value;

        internal static void SetMembers(TypeTableEntry entry, IReadOnlyCollection<ValriTor> value) => entry.Members = value;

        internal static void SetGenericTypeDefinition(TypeTableEntry entry, ValriTor value) => entry.GenericTypeDefinition = value;

        internal static void SetParameters(TypeTableEntry entry, IReadOnlyCollection<ValriTor> value) => entry.Parameters = value;

        internal static void SetGenericParameters(TypeTableEntry entry, IReadOnlyCollection<ValriTor> value) => entry.GenericParameters = value;

        internal static void SetIsOpenGenericType(TypeTableEntry entry, bool value) => entry.IsOpenGenericType = value;

        internal static void SetBaseType(TypeTableEntry entry, ValriTor value) => entry.BaseType = value;

        internal static void SetInterfaces(TypeTableEntry entry, IReadOnlyCollection<ValriTor> value) => entry.Interfaces = value;

        internal static void SetFriends(TypeTableEntry entry, IReadOnlyCollection<QualifiedName> value) => entry.Friends = value;

        /// <summary>
        /// Takes no value: it calls the entry's SetCluster instead of assigning a flag like the
        /// other setters.
        /// </summary>
        internal static void SetClusterFlag(TypeTableEntry entry) => entry.SetCluster();
        #endregion

        #region Kind groups
        /// <summary>
        /// The kinds the XML reads as plain type names: the untyped kinds, Boolean, characters, the native numbers,
        /// Void and String.
        /// </summary>
        public static bool IsPrimitiveKind(ValriTorKind kind) =>
            IsUntypedKind(kind) || IsSimpleKind(kind) || kind is ValriTorKind.Bit or ValriTorKind.Void;

        /// <summary>
        /// Unknown and Incorrect, which IsPrimitiveKind also counts as primitive.
        /// </summary>
        public static bool IsUntypedKind(ValriTorKind kind) => kind is ValriTorKind.Unknown or ValriTorKind.Incorrect;

        /// <summary>
        /// Integers, floats, complexes, Booleans, characters and strings: the kinds the platform implements natively.
        /// </summary>
        public static bool IsSimpleKind(ValriTorKind kind) =>
            kind is ValriTorKind.Boolean or ValriTorKind.UnicodeChar or ValriTorKind.String
            || IsNativeIntegerKind(kind) || IsFloatingPointKind(kind);

        /// <summary>
        /// Since IsFixedSizeIntegerKind is IsIntegerKind, this returns the same answer as
        /// IsNumericKind for every kind; SizedInt, for example, counts as a fixed-size numeric
        /// kind.
        /// </summary>
        public static bool IsFixedSizeNumericKind(ValriTorKind kind) =>
            kind == ValriTorKind.Bit || IsFixedSizeIntegerKind(kind) || IsFloatingPointKind(kind) || IsAnyFixedPointKind(kind);

        /// <summary>
        /// Same as IsIntegerKind, so the sized and big integers are included along with the native
        /// widths.
        /// </summary>
        public static bool IsFixedSizeIntegerKind(ValriTorKind kind) => IsIntegerKind(kind);

        public static bool IsSignedFixedSizeIntegerKind(ValriTorKind kind) => IsSignedIntegerKind(kind);

        public static bool IsUnsignedFixedSizeIntegerKind(ValriTorKind kind) => IsUnsignedIntegerKind(kind);

        /// <summary>
        /// Example: ComplexExtended fails the real check and passes the complex one, so it counts
        /// as floating point.
        /// </summary>
        public static bool IsFloatingPointKind(ValriTorKind kind) => IsRealFloatingPointKind(kind) || IsComplexFloatingPointKind(kind);

        public static bool IsRealFloatingPointKind(ValriTorKind kind) =>
            kind is ValriTorKind.Single or ValriTorKind.Double or ValriTorKind.Extended;

        public static bool IsComplexFloatingPointKind(ValriTorKind kind) =>
            kind is ValriTorKind.ComplexSingle or ValriTorKind.ComplexDouble or ValriTorKind.ComplexExtended;

        /// <summary>
        /// The kinds made from other numbers: complexes, fixed points and integers of a chosen width.
        /// </summary>
        public static bool IsDerivedKind(ValriTorKind kind) =>
            IsComplexFloatingPointKind(kind) || IsSizedNumericKind(kind);

        /// <summary>
        /// Pointer together with the array kinds, since arrays are the only collection kinds.
        /// </summary>
        public static bool IsPointerOrCollectionKind(ValriTorKind kind) => kind == ValriTorKind.Pointer || IsCollectionKind(kind);

        public static bool IsCollectionKind(ValriTorKind kind) => IsArrayKind(kind);

        /// <summary>
        /// VariableArray and SizedArray are the only two array kinds.
        /// </summary>
        public static bool IsArrayKind(ValriTorKind kind) => kind is ValriTorKind.VariableArray or ValriTorKind.SizedArray;

        /// <summary>
        /// Both the enumeration type and each of its members count.
        /// </summary>
        public static bool IsEnumeratedKind(ValriTorKind kind) => kind is ValriTorKind.Enumeration or ValriTorKind.EnumerationMember;

        /// <summary>
        /// The kinds that carry a user defined name.
        /// </summary>
        public static bool IsUserDefinedNamedKind(ValriTorKind kind) =>
            kind is ValriTorKind.Field or ValriTorKind.Property or ValriTorKind.Parameter or ValriTorKind.Function
                or ValriTorKind.Event or ValriTorKind.EnumerationMember or ValriTorKind.Composite or ValriTorKind.Union;

        /// <summary>
        /// Composite and Union, both of which also appear in IsUserDefinedNamedKind.
        /// </summary>
        public static bool IsStructureKind(ValriTorKind kind) => kind is ValriTorKind.Composite or ValriTorKind.Union;

        /// <summary>
        /// The numbers whose width the type states: fixed points and integers of a chosen width.
        /// </summary>
        public static bool IsSizedNumericKind(ValriTorKind kind) => IsAnyFixedPointKind(kind) || IsSizedIntegerKind(kind);

        /// <summary>
        /// Covers SizedInt, BigInt and SizedUInt.
        /// </summary>
        public static bool IsSizedIntegerKind(ValriTorKind kind) => IsSignedSizedIntegerKind(kind) || IsUnsignedSizedIntegerKind(kind);

        public static bool IsSignedSizedIntegerKind(ValriTorKind kind) => kind is ValriTorKind.SizedInt or ValriTorKind.BigInt;

        public static bool IsUnsignedSizedIntegerKind(ValriTorKind kind) => kind == ValriTorKind.SizedUInt;

        /// <summary>
        /// Example: BigComplexFixedPoint fails the real list and passes the complex list, so it
        /// counts.
        /// </summary>
        public static bool IsAnyFixedPointKind(ValriTorKind kind) => IsAnyRealFixedPointKind(kind) || IsAnyComplexFixedPointKind(kind);

        /// <summary>
        /// The big fixed-point kinds appear only in this signed list, not in the unsigned one
        /// below.
        /// </summary>
        public static bool IsAnySignedFixedPointKind(ValriTorKind kind) =>
            kind is ValriTorKind.SignedFixedPoint or ValriTorKind.SignedComplexFixedPoint
                or ValriTorKind.BigFixedPoint or ValriTorKind.BigComplexFixedPoint;

        public static bool IsAnyUnsignedFixedPointKind(ValriTorKind kind) =>
            kind is ValriTorKind.UnsignedFixedPoint or ValriTorKind.UnsignedComplexFixedPoint;

        public static bool IsAnyRealFixedPointKind(ValriTorKind kind) =>
            kind is ValriTorKind.SignedFixedPoint or ValriTorKind.UnsignedFixedPoint or ValriTorKind.BigFixedPoint;

        public static bool IsAnyComplexFixedPointKind(ValriTorKind kind) =>
            kind is ValriTorKind.SignedComplexFixedPoint or ValriTorKind.UnsignedComplexFixedPoint or ValriTorKind.BigComplexFixedPoint;

        /// <summary>
        /// Bit, every integer including sized ones, every float and every fixed point; Boolean and
        /// UnicodeChar are not included.
        /// </summary>
        public static bool IsNumericKind(ValriTorKind kind) =>
            kind == ValriTorKind.Bit || IsIntegerKind(kind) || IsFloatingPointKind(kind) || IsAnyFixedPointKind(kind);

        /// <summary>
        /// Complex floats and complex fixed points; complex integers are not a kind here.
        /// </summary>
        public static bool IsComplexKind(ValriTorKind kind) => IsComplexFloatingPointKind(kind) || IsAnyComplexFixedPointKind(kind);

        /// <summary>
        /// Example: Int16 passes as a signed integer and BigFixedPoint as a signed fixed point;
        /// Bit, floats and Boolean are neither signed nor unsigned.
        /// </summary>
        public static bool IsSignedKind(ValriTorKind kind) => IsSignedIntegerKind(kind) || IsAnySignedFixedPointKind(kind);

        /// <summary>
        /// SizedUInt and UnsignedComplexFixedPoint both count, through the integer and fixed-point
        /// halves respectively.
        /// </summary>
        public static bool IsUnsignedKind(ValriTorKind kind) => IsUnsignedIntegerKind(kind) || IsAnyUnsignedFixedPointKind(kind);

        public static bool IsIntegerKind(ValriTorKind kind) => IsSignedIntegerKind(kind) || IsUnsignedIntegerKind(kind);

        /// <summary>
        /// The four native signed widths, then SizedInt and BigInt through
        /// IsSignedSizedIntegerKind.
        /// </summary>
        public static bool IsSignedIntegerKind(ValriTorKind kind) =>
            kind is ValriTorKind.Int8 or ValriTorKind.Int16 or ValriTorKind.Int32 or ValriTorKind.Int64 || IsSignedSizedIntegerKind(kind);

        /// <summary>
        /// The four native unsigned widths, then SizedUInt.
        /// </summary>
        public static bool IsUnsignedIntegerKind(ValriTorKind kind) =>
            kind is ValriTorKind.UInt8 or ValriTorKind.UInt16 or ValriTorKind.UInt32 or ValriTorKind.UInt64 || IsUnsignedSizedIntegerKind(kind);

        public static bool IsIntegerOrFixedPointKind(ValriTorKind kind) => IsIntegerKind(kind) || IsAnyFixedPointKind(kind);

        public static bool IsGenericKind(ValriTorKind kind) => kind == ValriTorKind.Generic;

        /// <summary>
        /// Typedef and Attributed wrap another type, which the getters for the underlying and
        /// attributed type return.
        /// </summary>
        public static bool IsModifierKind(ValriTorKind kind) => kind is ValriTorKind.Typedef or ValriTorKind.Attributed;

        /// <summary>
        /// Example: Int32 is an integer and not sized, so it passes; BigInt is sized, so it fails.
        /// IsSimpleKind relies on this so that only native-width integers count as simple.
        /// </summary>
        private static bool IsNativeIntegerKind(ValriTorKind kind) => IsIntegerKind(kind) && !IsSizedIntegerKind(kind);
        #endregion
    }
}
