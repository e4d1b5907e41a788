using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
	/// Dependency between a component configuration reference and the referenced component configuration.
	/// </summary>
    [System.Obsolete("ComponentConfigurationDependency is obsolete. Use ComponentDependency instead.", false)]
    internal class ComponentConfigurationDependency : Dependency
	{
		/// <summary>
		/// Constructor of <see cref="ComponentConfigurationDependency"/>.
		/// </summary>
		/// <param name="source">The source of the dependency.</param>
		public ComponentConfigurationDependency(IQualifiedSource source)
			: base(source)
		{
		}

		/// <summary>
		/// Constructor of <see cref="ComponentConfigurationDependency"/>.
		/// </summary>
		/// <param name="source">The source of the dependency.</param>
		/// <param name="observer">Observing the IDependencyTargetExport that gets resolved.</param>
		/// <param name="propertyNames">A list of property names to notify changed, or null/empty to notify changed for all properties.</param>
		public ComponentConfigurationDependency(IQualifiedSource source, IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
			: base(source, observer, propertyNames)
		{
		}

		/// <inheritdoc/>
		protected override IDependencyTargetExport GetSpecificDependencyTargetExport(Envoy target)
		{
			// Only the first matching service is used. When the target offers none, the result is
			// null and the dependency has no selected export.
			return target.QueryService<IComponentConfigurationDependencyTargetExport>().FirstOrDefault();
		}
	}
}
