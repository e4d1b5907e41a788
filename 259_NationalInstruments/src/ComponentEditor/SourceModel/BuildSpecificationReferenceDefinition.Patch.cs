using System.Linq;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
	// Written new (declared in no part): BuildSpecificationReferenceSynchronizationBatchRule hooks references up with it.
	public partial class BuildSpecificationReferenceDefinition
	{
		/// <summary>
		///     Points the reference at a build specification: its sparse envoy managers become those of the build
		///     specification's component references (one for each component it has not yet; those of other components go).
		/// </summary>
		/// <param name="buildSpecificationEnvoy">The envoy of the build specification the reference's name resolves to.</param>
		public void Patch(Envoy buildSpecificationEnvoy)
		{
			var componentEnvoys = (buildSpecificationEnvoy.ReferenceDefinition as BuildSpecificationDefinition)?.ComponentConfigurationReferences
				.Select(configurationReference => configurationReference.ComponentEnvoy).Where(envoy => envoy != null).ToList();
			if (componentEnvoys == null)
			{
				return;
			}
			foreach (var child in ReferencingEnvoy.GetChildSparseEnvoyManagers().ToList()
				.Where(child => !componentEnvoys.Any(componentEnvoy => ReferencingEnvoy.FindMatchingSparseEnvoyManagers(componentEnvoy).Contains(child))))
			{
				child.RemoveFromProject();
			}
			foreach (var componentEnvoy in componentEnvoys.Where(componentEnvoy => !ReferencingEnvoy.HasMatchingSparseEnvoyManagers(componentEnvoy)))
			{
				ReferencingEnvoy.DuplicateSparseEnvoyManager(componentEnvoy);
			}
		}
	}
}
