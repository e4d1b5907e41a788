/*
 * Wraps another type-table entry, stored in AttributedType, and marks it as attributed. Nearly
 * every property reads and writes straight through to the wrapped entry's TypeTableEntry. Only
 * AttributedType and AttributeValues are stored on this entry itself. Writing a forwarded property
 * therefore changes the wrapped entry and every other type that shares it. AttributedType must be
 * set before any forwarded member is used. Kind is the only member that checks for an unset
 * wrapped type.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  /// <summary>
  /// A modifier entry: ModifierKind names the wrapper, while Kind and the rest describe the wrapped
  /// type.
  /// </summary>
  internal class AttributedTypeTableEntry : TypeTableEntry
  {
    public AttributedTypeTableEntry(ValriTorFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// Reads AttributedType's entry directly, so AttributedType must already be set; the attribute
    /// adds nothing to the text.
    /// </summary>
    public override string ToString()
    {
      return AttributedType.TypeTableEntry.ToString();
    }

    /// <summary>
    /// Reports Unknown while the wrapped type is unset. After that it reports the wrapped kind, so
    /// an attributed BigInt still has Kind BigInt.
    /// </summary>
    public override ValriTorKind Kind
    {
      get { return AttributedType.IsUnset() ? ValriTorKind.Unknown : AttributedType.TypeTableEntry.Kind; }
    }

    /// <summary>
    /// Tells callers that this entry is an attribute wrapper, which Kind alone cannot show because
    /// Kind is taken from the wrapped type.
    /// </summary>
    public override ValriTorKind ModifierKind
    {
      get { return ValriTorKind.Attributed; }
    }

    /// <summary>
    /// Gives generic code the wrapped type without it needing to know which modifier this is.
    /// </summary>
    public override ValriTor ModifiedType
    {
      get { return AttributedType; }
    }

    /// <summary>
    /// Dispatches to VisitAttributed rather than the wrapped kind's visit method, so visitors see
    /// the wrapper first.
    /// </summary>
    public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
    {
      visitor.VisitAttributed(type);
    }

    #region Overridden DataType Members

    /// <summary>
    /// Each property from here on forwards to AttributedType.TypeTableEntry. A setter writes to
    /// that shared entry, not to this wrapper, and each one needs AttributedType set.
    /// </summary>
    public override ValriTor DereferenceType
    {
      get { return AttributedType.TypeTableEntry.DereferenceType; }
      set { AttributedType.TypeTableEntry.DereferenceType = value; }
    }

    public override Int64 LowerBound
    {
      get { return AttributedType.TypeTableEntry.LowerBound; }
      set { AttributedType.TypeTableEntry.LowerBound = value; }
    }

    public override Int64 UpperBound
    {
      get { return AttributedType.TypeTableEntry.UpperBound; }
      set { AttributedType.TypeTableEntry.UpperBound = value; }
    }

    public override string UserDefinedName
    {
      get { return AttributedType.TypeTableEntry.UserDefinedName; }
      set { AttributedType.TypeTableEntry.UserDefinedName = value; }
    }

    public override NIFieldAccessPolicies FieldAccessPolicy
    {
      get { return AttributedType.TypeTableEntry.FieldAccessPolicy; }
      set { AttributedType.TypeTableEntry.FieldAccessPolicy = value; }
    }

    public override ValriTor PropertyGetter
    {
      get { return AttributedType.TypeTableEntry.PropertyGetter; }
      set { AttributedType.TypeTableEntry.PropertyGetter = value; }
    }

    public override ValriTor PropertySetter
    {
      get { return AttributedType.TypeTableEntry.PropertySetter; }
      set { AttributedType.TypeTableEntry.PropertySetter = value; }
    }

    public override NIParameterPassingRule InputParameterPassingRule
    {
      get { return AttributedType.TypeTableEntry.InputParameterPassingRule; }
      set { AttributedType.TypeTableEntry.InputParameterPassingRule = value; }
    }

    public override NIParameterPassingRule OutputParameterPassingRule
    {
      get { return AttributedType.TypeTableEntry.OutputParameterPassingRule; }
      set { AttributedType.TypeTableEntry.OutputParameterPassingRule = value; }
    }

    public override ValriTor ReturnType
    {
      get { return AttributedType.TypeTableEntry.ReturnType; }
      set { AttributedType.TypeTableEntry.ReturnType = value; }
    }

    public override bool IsStatic
    {
      get { return AttributedType.TypeTableEntry.IsStatic; }
      set { AttributedType.TypeTableEntry.IsStatic = value; }
    }

    public override bool IsConstructor
    {
      get { return AttributedType.TypeTableEntry.IsConstructor; }
      set { AttributedType.TypeTableEntry.IsConstructor = value; }
    }

    public override bool InlineIntoCaller
    {
      get { return AttributedType.TypeTableEntry.InlineIntoCaller; }
      set { AttributedType.TypeTableEntry.InlineIntoCaller = value; }
    }

    public override ValriTor DeclaringType
    {
      get { return AttributedType.TypeTableEntry.DeclaringType; }
      set { AttributedType.TypeTableEntry.DeclaringType = value; }
    }

    /// <summary>
    /// Forwarded in the same way, so an attributed entry shows the wrapped entry's Value.
    /// </summary>
    public override UInt32 Value
    {
      get { return AttributedType.TypeTableEntry.Value; }
      set { AttributedType.TypeTableEntry.Value = value; }
    }

    public override IReadOnlyCollection<NIAccessScope> MemberAccessScopes
    {
      get { return AttributedType.TypeTableEntry.MemberAccessScopes; }
      set { AttributedType.TypeTableEntry.MemberAccessScopes = value; }
    }

    #endregion 
    #region Overridden TypedefTypeTableEntry Members

    /// <summary>
    /// Typedef members forward too, so an attribute laid over a typedef still exposes the typedef's
    /// name and underlying type.
    /// </summary>
    public override ValriTor UnderlyingType
    {
      get { return AttributedType.TypeTableEntry.UnderlyingType; }
      set { AttributedType.TypeTableEntry.UnderlyingType = value; }
    }

    public override string TypedefName
    {
      get { return AttributedType.TypeTableEntry.TypedefName; }
      set { AttributedType.TypeTableEntry.TypedefName = value; }
    }

    #endregion
    #region Overridden AttributedType Members

    /// <summary>
    /// The wrapped type. It is stored here and is the target of every forwarding member, so
    /// replacing it changes what every other property returns.
    /// </summary>
    public override ValriTor AttributedType { get; set; }

    /// <summary>
    /// Stored on the wrapper itself, not forwarded, so these values belong to this attributed entry
    /// alone.
    /// </summary>
    public override IReadOnlyCollection<ValriTor> AttributeValues { get; set; }

    /// <summary>
    /// Key and value forward to the wrapped entry, unlike AttributeValues. With nested attributes
    /// they reach down to the inner entry.
    /// </summary>
    public override string AttributeKey
    {
      get { return AttributedType.TypeTableEntry.AttributeKey; }
      set { AttributedType.TypeTableEntry.AttributeKey = value; }
    }

    public override Object AttributeValue
    {
      get { return AttributedType.TypeTableEntry.AttributeValue; }
      set { AttributedType.TypeTableEntry.AttributeValue = value; }
    }

    #endregion
    #region Overridden TypeTableEntry Members

    /// <summary>
    /// Flags forward as well, so this wrapper holds no flag bits of its own, and setting flags here
    /// changes the wrapped entry.
    /// </summary>
    public override int Flags
    {
      get { return AttributedType.TypeTableEntry.Flags; }
      set { AttributedType.TypeTableEntry.Flags = value; }
    }

    /// <summary>
    /// Size and shape fields come from the wrapped type, so wrapping a sized type keeps its Left
    /// and Right.
    /// </summary>
    public override Int16 Left
    {
      get { return AttributedType.TypeTableEntry.Left; }
      set { AttributedType.TypeTableEntry.Left = value; }
    }

    public override Int16 Right
    {
      get { return AttributedType.TypeTableEntry.Right; }
      set { AttributedType.TypeTableEntry.Right = value; }
    }

    public override IReadOnlyCollection<ValriTor> Constraints
    {
      get { return AttributedType.TypeTableEntry.Constraints; }
      set { AttributedType.TypeTableEntry.Constraints = value; }
    }

    public override ValriTor DataType
    {
      get { return AttributedType.TypeTableEntry.DataType; }
      set { AttributedType.TypeTableEntry.DataType = value; }
    }

    public override IReadOnlyCollection<ValriTor> Members
    {
      get { return AttributedType.TypeTableEntry.Members; }
      set { AttributedType.TypeTableEntry.Members = value; }
    }

    public override ValriTor GenericTypeDefinition
    {
      get { return AttributedType.TypeTableEntry.GenericTypeDefinition; }
      set { AttributedType.TypeTableEntry.GenericTypeDefinition = value; }
    }

    public override IReadOnlyCollection<ValriTor> Parameters
    {
      get { return AttributedType.TypeTableEntry.Parameters; }
      set { AttributedType.TypeTableEntry.Parameters = value; }
    }

    public override IReadOnlyCollection<ValriTor> GenericParameters
    {
      get { return AttributedType.TypeTableEntry.GenericParameters; }
      set { AttributedType.TypeTableEntry.GenericParameters = value; }
    }

    public override bool IsOpenGenericType
    {
      get { return AttributedType.TypeTableEntry.IsOpenGenericType; }
      set { AttributedType.TypeTableEntry.IsOpenGenericType = value; }
    }

    public override ValriTor BaseType
    {
      get { return AttributedType.TypeTableEntry.BaseType; }
      set { AttributedType.TypeTableEntry.BaseType = value; }
    }

    public override IReadOnlyCollection<ValriTor> Interfaces
    {
      get { return AttributedType.TypeTableEntry.Interfaces; }
      set { AttributedType.TypeTableEntry.Interfaces = value; }
    }

    public override IReadOnlyCollection<QualifiedName> Friends
    {
      get { return AttributedType.TypeTableEntry.Friends; }
      set { AttributedType.TypeTableEntry.Friends = value; }
    }

    /// <summary>
    /// Read-only flags forward too, and they throw whenever the wrapped entry's versions throw.
    /// </summary>
    public override bool MultiDimensional
    {
      get { return AttributedType.TypeTableEntry.MultiDimensional; }
    }

    public override bool Static
    {
      get { return AttributedType.TypeTableEntry.Static; }
    }

    public override bool Cluster
    {
      get { return AttributedType.TypeTableEntry.Cluster; }
    }

    public override bool ReferenceClass
    {
      get { return AttributedType.TypeTableEntry.ReferenceClass; }
    }

    public override bool Interface
    {
      get { return AttributedType.TypeTableEntry.Interface; }
    }

    public override bool Encapsulated
    {
      get { return AttributedType.TypeTableEntry.Encapsulated; }
    }

    public override bool Persisted
    {
      get { return AttributedType.TypeTableEntry.Persisted; }
    }

    /// <summary>
    /// Always true, which lets callers peel this entry off through ModifiedType.
    /// </summary>
    public override bool IsModifier
    {
      get { return true; }
    }

    #endregion
  }
}
