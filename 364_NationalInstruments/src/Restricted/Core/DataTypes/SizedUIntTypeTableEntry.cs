using System;
using NationalInstruments.DataTypes;
using System.Globalization;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  /// <summary>
  /// Describes a SizedUInt type whose one stored parameter is Left; Right is fixed at 0. Equality
  /// and hashing depend on Left alone, with Kind added to the hash seed. The text form is the kind
  /// name followed by Left in angle brackets.
  /// </summary>
  internal class SizedUIntTypeTableEntry : TypeTableEntry
  {
    public SizedUIntTypeTableEntry(ValriTorFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// With Left = 16 this gives "SizedUInt&lt;16&gt;", and the invariant culture keeps the number
    /// free of locale formatting.
    /// </summary>
    public override string ToString()
    {
      return Kind.ToString() + "<" + Left.ToString(CultureInfo.InvariantCulture) + ">";
    }

    public override ValriTorKind Kind
    {
      get { return ValriTorKind.SizedUInt; }
    }

    public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
    {
      visitor.VisitSizedUInt(type);
    }

    /// <summary>
    /// Equal only when the other entry is also a SizedUInt entry with the same Left.
    /// </summary>
    public override bool CheckNonTypePropertiesEqual(TypeTableEntry other)
    {
      return other is SizedUIntTypeTableEntry && Left.Equals(other.Left);
    }

    public override int ComputeNonTypePropertiesHashCode()
    {
      var hashCode = ComputeValriTorHashCode.BeginHashCodeComputation(Kind.GetHashCode());
      hashCode = ComputeValriTorHashCode.ContinueStableHashCodeComputation(hashCode, Left.GetHashCode());
      return hashCode;
    }

    /// <summary>
    /// The one stored value that takes part in equality, hashing and ToString.
    /// </summary>
    public override short Left { get; set; }

    /// <summary>
    /// Always reads 0, and any assignment throws InvalidOperationException.
    /// </summary>
    public override short Right
    {
      get { return 0; }
      set { throw new InvalidOperationException(); }
    }
  }
}
