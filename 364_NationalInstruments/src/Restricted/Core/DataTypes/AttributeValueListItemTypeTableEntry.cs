/*
 * Describes one attribute key/value item as a type-table entry, with its own key, value and flags.
 * Equality and hashing use the key, the value and the flags, so two items with the same three
 * values count as equal. Only the Persisted bit of Flags is read here. Every structural flag
 * except Persisted throws, because these queries do not apply to an item.
 */
using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  internal class AttributeValueListItemTypeTableEntry : TypeTableEntry
  {
    /// <summary>
    /// Bit 0 of Flags; any other bits set by callers stay in Flags and still take part in equality
    /// and hashing.
    /// </summary>
    private const int PersistedFlag = 1 << 0;

    public AttributeValueListItemTypeTableEntry(ValriTorFactory factory) : base(factory)
    {
    }

    public override ValriTorKind Kind
    {
      get { return ValriTorKind.AttributeValueListItem; }
    }

    /// <summary>
    /// Items are never visited, so any visitor pass must skip them before reaching this call.
    /// </summary>
    public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
    {
      throw new InvalidOperationException();
    }

    /// <summary>
    /// AttributeKey and AttributeValue must be non-null here, because Equals is called on this
    /// entry's own values.
    /// </summary>
    public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
    {
      return other is AttributeValueListItemTypeTableEntry &&
        AttributeKey.Equals(other.AttributeKey) &&
        AttributeValue.Equals(other.AttributeValue) &&
        Flags.Equals(other.Flags);
    }

    /// <summary>
    /// Starts from Kind and then mixes key, value and flags in the same order that equality
    /// compares them.
    /// </summary>
    public override int ComputeNonTypePropertiesHashCode()
    {
      var hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
      hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, AttributeKey.GetHashCode());
      hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, AttributeValue.GetHashCode());
      hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Flags.GetHashCode());
      return hashCode;
    }

    #region Overridden AttributedType Members

    public override String AttributeKey { get; set; }

    public override Object AttributeValue { get; set; }

    #endregion
    #region Overridden TypeTableEntry Members

    public override int Flags { get; set; }

    /// <summary>
    /// These structural flags have no meaning for an item, so reading them is an error rather than
    /// a default false.
    /// </summary>
    public override bool MultiDimensional
    {
      get { throw new InvalidOperationException(); }
    }

    public override bool Static
    {
      get { throw new InvalidOperationException(); }
    }

    public override bool Cluster
    {
      get { throw new InvalidOperationException(); }
    }

    public override bool ReferenceClass
    {
      get { throw new InvalidOperationException(); }
    }

    public override bool Interface
    {
      get { throw new InvalidOperationException(); }
    }

    public override bool Encapsulated
    {
      get { throw new InvalidOperationException(); }
    }

    /// <summary>
    /// With Flags = 3, the mask 1 gives 1, so Persisted is true whatever the other bits are.
    /// </summary>
    public override bool Persisted
    {
      get { return (Flags & PersistedFlag) == PersistedFlag; }
    }

    /// <summary>
    /// ORs the bit in, so calling it twice leaves Flags unchanged and keeps the other bits.
    /// </summary>
    public override void SetPersisted()
    {
      Flags |= PersistedFlag;
    }

    #endregion
  }
}
