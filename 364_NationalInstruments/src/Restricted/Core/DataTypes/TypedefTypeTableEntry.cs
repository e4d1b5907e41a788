/*
 * Wraps an underlying type under a typedef name, keeping only the name, the underlying type and
 * its own flags on this entry. Every other property reads and writes through to
 * UnderlyingType.TypeTableEntry, including the attribute members and Persisted. Encapsulated is
 * the one flag read from this entry's own Flags. Equality and hashing use TypedefName and Flags,
 * with the hash seeded from ModifierKind. UnderlyingType must be set before any forwarded member
 * is used; Kind alone checks for an unset type.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  internal class TypedefTypeTableEntry : TypeTableEntry
  {
    /// <summary>
    /// Bit 0 of this entry's own Flags, which are not forwarded, unlike an attribute wrapper's.
    /// </summary>
    private const int EncapsulatedFlag = 1 << 0;

    public TypedefTypeTableEntry(ValriTorFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// For example "Typedef: " followed by the underlying entry's text. UnderlyingType must be set
    /// first.
    /// </summary>
    public override string ToString()
    {
      return ModifierKind + @": " + UnderlyingType.TypeTableEntry;
    }

    /// <summary>
    /// Unknown until UnderlyingType is set; after that the typedef reports the underlying kind,
    /// such as BigInt.
    /// </summary>
    public override ValriTorKind Kind
    {
      get { return UnderlyingType.IsUnset() ? ValriTorKind.Unknown : UnderlyingType.TypeTableEntry.Kind; }
    }

    public override ValriTorKind ModifierKind
    {
      get { return ValriTorKind.Typedef; }
    }

    public override ValriTor ModifiedType
    {
      get { return UnderlyingType; }
    }

    /// <summary>
    /// Visitors get VisitTypedef first and reach the underlying type through ModifiedType or
    /// UnderlyingType.
    /// </summary>
    public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
    {
      visitor.VisitTypedef(type);
    }

    /// <summary>
    /// Compares only the typedef name and this entry's flags. TypedefName must be non-null, because
    /// Equals is called on it.
    /// </summary>
    public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
    {
      return other is TypedefTypeTableEntry &&
        TypedefName.Equals(other.TypedefName) &&
        Flags.Equals(other.Flags);
    }

    /// <summary>
    /// The seed is ModifierKind, not Kind, so the hash does not depend on the underlying kind,
    /// which matches the fields that equality compares.
    /// </summary>
    public override int ComputeNonTypePropertiesHashCode()
    {
      var hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(ModifierKind.GetHashCode());
      hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, TypedefName.GetHashCode());
      hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Flags.GetHashCode());
      return hashCode;
    }

    #region Overridden DataType Members

    /// <summary>
    /// Each member in this region forwards to UnderlyingType.TypeTableEntry. Writes change that
    /// shared entry, so every type that uses the same underlying entry sees them.
    /// </summary>
    public override ValriTor DereferenceType
    {
      get { return UnderlyingType.TypeTableEntry.DereferenceType; }
      set { UnderlyingType.TypeTableEntry.DereferenceType = value; }
    }

    public override Int64 LowerBound
    {
      get { return UnderlyingType.TypeTableEntry.LowerBound; }
      set { UnderlyingType.TypeTableEntry.LowerBound = value; }
    }

    public override Int64 UpperBound
    {
      get { return UnderlyingType.TypeTableEntry.UpperBound; }
      set { UnderlyingType.TypeTableEntry.UpperBound = value; }
    }

    public override string UserDefinedName
    {
      get { return UnderlyingType.TypeTableEntry.UserDefinedName; }
      set { UnderlyingType.TypeTableEntry.UserDefinedName = value; }
    }

    public override NIFieldAccessPolicies FieldAccessPolicy
    {
      get { return UnderlyingType.TypeTableEntry.FieldAccessPolicy; }
      set { UnderlyingType.TypeTableEntry.FieldAccessPolicy = value; }
    }

    public override ValriTor PropertyGetter
    {
      get { return UnderlyingType.TypeTableEntry.PropertyGetter; }
      set { UnderlyingType.TypeTableEntry.PropertyGetter = value; }
    }

    public override ValriTor PropertySetter
    {
      get { return UnderlyingType.TypeTableEntry.PropertySetter; }
      set { UnderlyingType.TypeTableEntry.PropertySetter = value; }
    }

    public override NIParameterPassingRule InputParameterPassingRule
    {
      get { return UnderlyingType.TypeTableEntry.InputParameterPassingRule; }
      set { UnderlyingType.TypeTableEntry.InputParameterPassingRule = value; }
    }

    public override NIParameterPassingRule OutputParameterPassingRule
    {
      get { return UnderlyingType.TypeTableEntry.OutputParameterPassingRule; }
      set { UnderlyingType.TypeTableEntry.OutputParameterPassingRule = value; }
    }

    public override ValriTor ReturnType
    {
      get { return UnderlyingType.TypeTableEntry.ReturnType; }
      set { UnderlyingType.TypeTableEntry.ReturnType = value; }
    }

    public override bool IsStatic
    {
      get { return UnderlyingType.TypeTableEntry.IsStatic; }
      set { UnderlyingType.TypeTableEntry.IsStatic = value; }
    }

    public override bool IsConstructor
    {
      get { return UnderlyingType.TypeTableEntry.IsConstructor; }
      set { UnderlyingType.TypeTableEntry.IsConstructor = value; }
    }

    public override bool InlineIntoCaller
    {
      get { return UnderlyingType.TypeTableEntry.InlineIntoCaller; }
      set { UnderlyingType.TypeTableEntry.InlineIntoCaller = value; }
    }

    public override ValriTor DeclaringType
    {
      get { return UnderlyingType.TypeTableEntry.DeclaringType; }
      set { UnderlyingType.TypeTableEntry.DeclaringType = value; }
    }

    public override UInt32 Value
    {
      get { return UnderlyingType.TypeTableEntry.Value; }
      set { UnderlyingType.TypeTableEntry.Value = value; }
    }

    public override IReadOnlyCollection<NIAccessScope> MemberAccessScopes
    {
      get { return UnderlyingType.TypeTableEntry.MemberAccessScopes; }
      set { UnderlyingType.TypeTableEntry.MemberAccessScopes = value; }
    }

    #endregion
    #region Overridden TypedefTypeTableEntry Members

    /// <summary>
    /// Stored here; every forwarding member goes through it, so reassigning it redirects them all.
    /// </summary>
    public override ValriTor UnderlyingType { get; set; }

    /// <summary>
    /// Stored here and compared in equality, so two typedefs with different names are never equal.
    /// </summary>
    public override string TypedefName { get; set; }

    #endregion
    #region Overridden AttributedType Members

    /// <summary>
    /// Attribute members forward to the underlying entry, so a typedef over an attributed type
    /// exposes that type's attributes.
    /// </summary>
    public override ValriTor AttributedType
    {
      get { return UnderlyingType.TypeTableEntry.AttributedType; }
      set { UnderlyingType.TypeTableEntry.AttributedType = value; }
    }

    public override IReadOnlyCollection<ValriTor> AttributeValues
    {
      get { return UnderlyingType.TypeTableEntry.AttributeValues; }
      set { UnderlyingType.TypeTableEntry.AttributeValues = value; }
    }

    public override string AttributeKey
    {
      get { return UnderlyingType.TypeTableEntry.AttributeKey; }
      set { UnderlyingType.TypeTableEntry.AttributeKey = value; }
    }

    public override Object AttributeValue
    {
      get { return UnderlyingType.TypeTableEntry.AttributeValue; }
      set { UnderlyingType.TypeTableEntry.AttributeValue = value; }
    }

    #endregion
    #region Overridden TypeTableEntry Members

    /// <summary>
    /// Held on the typedef itself: it carries the Encapsulated bit and takes part in equality and
    /// hashing.
    /// </summary>
    public override int Flags { get; set; }

    /// <summary>
    /// Size fields come from the underlying type, so a typedef over SizedUInt&lt;16&gt; reports
    /// Left = 16.
    /// </summary>
    public override Int16 Left
    {
      get { return UnderlyingType.TypeTableEntry.Left; }
      set { UnderlyingType.TypeTableEntry.Left = value; }
    }

    public override Int16 Right
    {
      get { return UnderlyingType.TypeTableEntry.Right; }
      set { UnderlyingType.TypeTableEntry.Right = value; }
    }

    public override IReadOnlyCollection<ValriTor> Constraints
    {
      get { return UnderlyingType.TypeTableEntry.Constraints; }
      set { UnderlyingType.TypeTableEntry.Constraints = value; }
    }

    public override ValriTor DataType
    {
      get { return UnderlyingType.TypeTableEntry.DataType; }
      set { UnderlyingType.TypeTableEntry.DataType = value; }
    }

    public override IReadOnlyCollection<ValriTor> Members
    {
      get { return UnderlyingType.TypeTableEntry.Members; }
      set { UnderlyingType.TypeTableEntry.Members = value; }
    }

    public override ValriTor GenericTypeDefinition
    {
      get { return UnderlyingType.TypeTableEntry.GenericTypeDefinition; }
      set { UnderlyingType.TypeTableEntry.GenericTypeDefinition = value; }
    }

    public override IReadOnlyCollection<ValriTor> Parameters
    {
      get { return UnderlyingType.TypeTableEntry.Parameters; }
      set { UnderlyingType.TypeTableEntry.Parameters = value; }
    }

    public override IReadOnlyCollection<ValriTor> GenericParameters
    {
      get { return UnderlyingType.TypeTableEntry.GenericParameters; }
      set { UnderlyingType.TypeTableEntry.GenericParameters = value; }
    }

    public override bool IsOpenGenericType
    {
      get { return UnderlyingType.TypeTableEntry.IsOpenGenericType; }
      set { UnderlyingType.TypeTableEntry.IsOpenGenericType = value; }
    }

    public override ValriTor BaseType
    {
      get { return UnderlyingType.TypeTableEntry.BaseType; }
      set { UnderlyingType.TypeTableEntry.BaseType = value; }
    }

    public override IReadOnlyCollection<ValriTor> Interfaces
    {
      get { return UnderlyingType.TypeTableEntry.Interfaces; }
      set { UnderlyingType.TypeTableEntry.Interfaces = value; }
    }

    public override IReadOnlyCollection<QualifiedName> Friends
    {
      get { return UnderlyingType.TypeTableEntry.Friends; }
      set { UnderlyingType.TypeTableEntry.Friends = value; }
    }

    /// <summary>
    /// These flags forward, so they throw whenever the underlying entry's versions throw.
    /// </summary>
    public override bool MultiDimensional
    {
      get { return UnderlyingType.TypeTableEntry.MultiDimensional; }
    }

    public override bool Static
    {
      get { return UnderlyingType.TypeTableEntry.Static; }
    }

    public override bool Cluster
    {
      get { return UnderlyingType.TypeTableEntry.Cluster; }
    }

    public override bool ReferenceClass
    {
      get { return UnderlyingType.TypeTableEntry.ReferenceClass; }
    }

    public override bool Interface
    {
      get { return UnderlyingType.TypeTableEntry.Interface; }
    }

    /// <summary>
    /// Read from this entry's own Flags, so a typedef can be encapsulated even when its underlying
    /// type is not.
    /// </summary>
    public override bool Encapsulated
    {
      get { return (Flags & EncapsulatedFlag) == EncapsulatedFlag; }
    }

    /// <summary>
    /// ORs in bit 0: Flags 2 becomes 3, and a second call changes nothing.
    /// </summary>
    public override void SetEncapsulated()
    {
      Flags |= EncapsulatedFlag;
    }

    /// <summary>
    /// Unlike Encapsulated, Persisted comes from the underlying entry rather than from this entry's
    /// Flags.
    /// </summary>
    public override bool Persisted
    {
      get { return UnderlyingType.TypeTableEntry.Persisted; }
    }

    /// <summary>
    /// Always true, marking this as a wrapper that callers can unwrap through ModifiedType.
    /// </summary>
    public override bool IsModifier
    {
      get { return true; }
    }

    #endregion
  }
}
