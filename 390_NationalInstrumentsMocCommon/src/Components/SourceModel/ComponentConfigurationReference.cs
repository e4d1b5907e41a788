using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
  /// <summary>
  /// Contains a reference to a particular <see cref="ComponentConfiguration"/> for a specific <see cref="ComponentDefinition"/>
  /// It also contains properties about the <see cref="ComponentConfiguration"/> that is referenced. These properties are not used
  /// in the reference but are used to coordinate different parts of the system that deal with <see cref="ComponentDefinition"/>s.
  /// </summary>
  public abstract class ComponentConfigurationReference : Content
  {
    /// <summary>
    /// The absolute qualified name that describes the <see cref="ComponentDefinition"/> for
    /// which this <see cref="ComponentConfigurationReference"/> is a reference to a <see cref="ComponentConfiguration"/> for.
    /// This property is required.
    /// </summary>
    public abstract QualifiedName ComponentName { get; }

    /// <summary>
    /// Gets the <see cref="Envoy"/> for the <see cref="ComponentDefinition"/> that this <see cref="ComponentConfigurationReference"/>
    /// is a reference to a <see cref="ComponentConfiguration"/> for. This property is required.
    /// This assumes that the Project has been resolved so that the Envoy is available.
    /// </summary>
    public abstract Envoy ComponentEnvoy { get; protected set; }

    /// <summary>
    /// The <see cref="ComponentConfiguration"/> that this instance of <see cref="ComponentConfigurationReference"/> is a reference to.
    /// This property needs not be specified but only in the case of a weak link. This assumes the Project has been resolved
    /// so that the <see cref="ComponentConfiguration"/> is available.
    /// </summary>
    public abstract ComponentConfiguration Configuration { get; set; }

    /// <summary>
    /// The name of the <see cref="ComponentConfiguration"/> for the <see cref="ComponentDefinition"/> that this
    /// instance of <see cref="ComponentConfigurationReference"/> is a reference to.
    /// </summary>
    public abstract string ConfigurationName { get; }

    /// <summary>
    /// The <see cref="BuildSpecificationDefinition"/> that owns this instance of <see cref="ComponentConfigurationReference"/>.
    /// </summary>
    public BuildSpecificationDefinition BuildSpecification
    {
      // The cast throws if the owner is some other type; a null owner gives null.
      get { return (BuildSpecificationDefinition)Owner; }
    }

    /// <summary>
    /// Creates a copy of the present <see cref="ComponentConfigurationReference"/> that doesn't have an owner.
    /// </summary>
    /// <param name="buildSpecificationToCloneTo">The build specification that the <see cref="ComponentConfigurationReference"/> is cloned to, if applicable.</param>
    /// <returns>The cloned <see cref="ComponentConfigurationReference"/>.</returns>
    internal abstract ComponentConfigurationReference CreateDuplicateReference(BuildSpecificationDefinition buildSpecificationToCloneTo);

    /// <summary>
    /// Iterates over all top level members that result from using this configuration reference.
    /// </summary>
    public abstract System.Collections.Generic.IEnumerable<EnvoyInformation> GetTopLevelMembers();

    /// <summary>
    /// Iterates over all exported members that result from using this configuration reference.
    /// </summary>
    public abstract System.Collections.Generic.IEnumerable<EnvoyInformation> GetExportedMembers();

    /// <summary>
    /// Iterates over all AlwaysInclude members that result from using this configuration reference.
    /// Unlike exports and top levels, these are included regardless of reachability.
    /// </summary>
    public abstract System.Collections.Generic.IEnumerable<EnvoyInformation> GetAlwaysIncludedMembers();

    /// <summary>
    /// Gets the envoys of the top level members of the referenced configuration; none while it isn't resolved.
    /// (Written new: 279's build specification cleanup rule calls it.)
    /// </summary>
    public System.Collections.Generic.IEnumerable<Envoy> GetAllTopLevelEnvoys() =>
      Configuration?.TopLevelEnvoys ?? System.Linq.Enumerable.Empty<Envoy>();
  }
}
