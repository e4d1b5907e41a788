/*
 * Describes a generic type parameter whose only data of its own is its set of constraint types.
 * The text form lists the constraints after a fixed prefix.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Core.DataTypes
{
  internal class GenericTypeTableEntry : TypeTableEntry
  {
    #region Overridden TypeTableEntry Members

    public GenericTypeTableEntry(ValriTorFactory factory) : base(factory)
    {
    }

    /// <summary>
    /// Joins each constraint's text after the prefix with no separator. An empty list yields the
    /// bare prefix. Constraints must be set, since Aggregate rejects a null source.
    /// </summary>
    public override string ToString()
    {
      return Constraints.Aggregate(@"Constrained - ".NotLocalized(), (current, constraint) => current + constraint);
    }

    public override ValriTorKind Kind
    {
      get { return ValriTorKind.Generic; }
    }

    public override void AcceptVisitor(VisitedValriTor type, INITypeVisitor visitor)
    {
      visitor.VisitGeneric(type);
    }

    #endregion
    #region GenericTypeTableEntry Properties

    /// <summary>
    /// Stored here as the one piece of state this entry adds.
    /// </summary>
    public override IReadOnlyCollection<ValriTor> Constraints { get; set; }

    #endregion
  }
}
