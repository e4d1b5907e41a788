/*
 * Describes a BigInt type whose single stored parameter is Left; Right is fixed at 0. Equality and
 * hashing depend only on Left, with Kind folded into the hash. ToString shows the kind followed by
 * Left in angle brackets.
 */
using System;
using System.Globalization;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  internal class BigIntTypeTableEntry : TypeTableEntry
  {
    public BigIntTypeTableEntry(ValriTorFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// With Left = 64 this gives "BigInt&lt;64&gt;". The invariant culture keeps the digits free of
    /// locale formatting.
    /// </summary>
    public override string ToString()
    {
      return Kind.ToString() + "<" + Left.ToString(CultureInfo.InvariantCulture) + ">";
    }

    public override ValriTorKind Kind
    {
      get { return ValriTorKind.BigInt; }
    }

    public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
    {
      visitor.VisitBigInt(type);
    }

    /// <summary>
    /// Two BigInt entries are equal exactly when their Left values match.
    /// </summary>
    public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
    {
      return other is BigIntTypeTableEntry && Left.Equals(other.Left);
    }

    public override int ComputeNonTypePropertiesHashCode()
    {
      var hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
      hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
      return hashCode;
    }

    /// <summary>
    /// The one stored parameter; it drives equality, hashing and the text form.
    /// </summary>
    public override short Left { get; set; }

    /// <summary>
    /// Reads return 0, and any write throws InvalidOperationException, even a write of 0.
    /// </summary>
    public override short Right
    {
      get { return 0; }
      set { throw new InvalidOperationException(); }
    }
  }
}
