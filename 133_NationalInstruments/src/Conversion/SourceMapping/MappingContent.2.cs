using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.Conversion.SourceMapping;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
  /// <summary>
  /// Represents something that can be mapped from.
  /// </summary>
  public abstract class MappingSource : MappingContent
  {
    /// <summary>
    /// The target into which this gets mapped.
    /// </summary>
    public MappingTarget Target
    {
      // A source keeps its target as a component, and only the first MappingTarget component
      // counts.
      get { return Components.OfType<MappingTarget>().FirstOrDefault(); }
      set
      {
        // The old target is removed before the new one is added, so at most one target component
        // remains; assigning null clears it.
        MappingTarget currentTarget = Target;
        if (currentTarget != null) RemoveComponent(currentTarget);
        if (value != null) AddComponent(value);
      }
    }

    /// <summary>
    /// Allows a <see cref="IMappingSourceVisitor"/> to visit the <see cref="MappingSource"/>.
    /// </summary>
    /// <param name="visitor">The mapping source visitor.</param>
    internal abstract void AcceptMappingSourceVisitor(IMappingSourceVisitor visitor);

    /// <summary>
    /// Adds a member to this <see cref="MappingSource"/>.
    /// </summary>
    /// <param name="member">The member.</param>
    public void AddMember(MappingSource member)
    {
      // Null members are ignored rather than added.
      if (member != null) AddComponent(member);
    }
  }

  /// <summary>
  /// Represents the target of a <see cref="MappingSource"/>.
  /// </summary>
  public abstract class MappingTarget : MappingContent
  {
    /// <summary>
    /// Warning that should be displayed when this mapping is used.
    /// </summary>
    public MappingTargetWarning Warning { get; set; }

    /// <summary>
    /// Callers MOC.
    /// </summary>
    public string CallerMoc { get; set; }

    /// <summary>
    /// The <see cref="MappingMutation"/> attached to this <see cref="MappingTarget"/>.
    /// </summary>
    public MappingMutation Mutation
    {
      // Same single-component rule as Target: setting replaces, and null removes.
      get { return Components.OfType<MappingMutation>().FirstOrDefault(); }
      set
      {
        MappingMutation currentMutation = Mutation;
        if (currentMutation != null) RemoveComponent(currentMutation);
        if (value != null) AddComponent(value);
      }
    }

    /// <summary>
    /// The requirements attached to this <see cref="MappingTarget"/>.
    /// </summary>
    public MappingTargetRequirement Requirement
    {
      get { return Components.OfType<MappingTargetRequirement>().FirstOrDefault(); }
      set
      {
        // Replaces the current requirement so only one stays attached.
        MappingTargetRequirement current = Requirement;
        if (current != null) RemoveComponent(current);
        if (value != null) AddComponent(value);
      }
    }

    /// <summary>
    /// <see cref="PropertySymbol"/> for Warning
    /// </summary>
    public static readonly PropertySymbol WarningSymbol = ExposeStaticProperty<MappingTarget>("Warning",
                                                    o => o.Warning,
                                                    (o, value) => o.Warning = (MappingTargetWarning)value,
                                                    PropertySerializerHelpers.CreateSerializerForEnum<MappingTargetWarning>(),
                                                    defaultValue: MappingTargetWarning.NoWarning);

    /// <summary>
    /// <see cref="PropertySymbol"/> for CallerMoc
    /// </summary>
    public static readonly PropertySymbol CallerMocSymbol = ExposeStaticProperty<MappingTarget>("CallerMoc",
                                                    o => o.CallerMoc,
                                                    (o, value) => o.CallerMoc = (string)value,
                                                    PropertySerializers.StringSerializer,
                                                    defaultValue: null);

  }
}
