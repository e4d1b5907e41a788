/*
 * When target-base content is created, adds a new scope envoy under the nearest ancestor envoy, or
 * the root envoy if there is none, named after the content's alias. It then maps that envoy to the
 * content.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
	internal sealed class TargetBaseEnvoyManagementService : BaseEnvoyManagementService
	{
		public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
		{
			var owningEnvoy = content.AncestorContent.Select(envoyFacadeHelper.GetAssociatedEnvoy).FirstOrDefault(envoy => envoy is not null) ?? envoyFacadeHelper.RootEnvoy;
			var targetScope = owningEnvoy.EnvoyManager.AddNewScope(owningEnvoy, "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel", string.Empty, new QualifiedName(content.AliasName));
			// Only subtargets flagged as mirroring get a mirror. The owning envoy's target scope
			// that is passed can be null.
			if (content.CheckValueIsTrue(Symbols.IsMirroringSubtarget))
			{
				targetScope.SetMirror(owningEnvoy.GetTargetScopeService());
			}
			envoyFacadeHelper.AddEnvoyProcessMapping(targetScope.Envoy, content);
		}

		public bool IsNameScoping => true;
	}
}
