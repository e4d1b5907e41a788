/*
 * Registers envoy services by content kind for the two namespaces named in its attribute:
 * target-base content gets a management service plus a keyword service that supplies "AnyTarget",
 * and IO content gets a content-reference management service.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder(SystemModelNamespaceSchema.ParsableNamespaceName, CommonSystemModelNamespaceSchema.ParsableNamespaceName)]
	internal sealed class EnvoyCreationServiceBuilder : IProcessServiceBuilder
	{

		public void Build(IProcessServiceBuilderHelper helper)
		{
			helper.RegisterService<IEnvoyManagementService, TargetBaseKind>(new TargetBaseEnvoyManagementService());
			// CalculateBindingKeywords collects this keyword along with those from other
			// registered services, unless one of them forbids it.
			helper.RegisterEnvoyBindingKeywordService<TargetBaseKind>(new EnvoyBindingKeywordService("AnyTarget"));
			var streamEnvoyManagementService = new ContentReferenceEnvoyManagementService(NameUniqueness.ScopeAndStoragePath, false);
			helper.RegisterService<IEnvoyManagementService, IOKind>(streamEnvoyManagementService);
		}
	}
}
