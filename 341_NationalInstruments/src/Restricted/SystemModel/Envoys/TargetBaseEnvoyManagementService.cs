/*
 * Creates the envoy for target content as a new scope named by the content's alias, placed under
 * the nearest ancestor envoy or the root envoy. For mirroring subtargets, the new scope also
 * mirrors the parent's target scope, and the envoy is then mapped back to the content.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    internal class TargetBaseEnvoyManagementService : BaseEnvoyManagementService
    {
        /// <summary>
        /// <see cref="IEnvoyManagementService.OnCreated"/>
        /// </summary>
        public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
        {
            // Takes the first envoy found along AncestorContent; content with no envoy-bearing
            // ancestor falls back to the root envoy.
            var parentEnvoy = content.AncestorContent.Select(envoyFacadeHelper.GetAssociatedEnvoy).FirstOrDefault(envoy => envoy != null)
                              ?? envoyFacadeHelper.RootEnvoy;
            var scope = parentEnvoy.EnvoyManager.AddNewScope(parentEnvoy, (BindingKeyword)"NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel", (BindingKeyword)string.Empty, new QualifiedName(content.AliasName));

            if (content.CheckValueIsTrue(Symbols.IsMirroringSubtarget))
            {
                scope.SetMirror(parentEnvoy.GetTargetScopeService());
            }

            // The coordinator reads the new envoy back through GetAssociatedEnvoy after OnCreated
            // returns, so this mapping is how it finds it.
            envoyFacadeHelper.AddEnvoyProcessMapping(((IQualifiedScopeService)scope).Envoy, content);
        }

        /// <summary>
        /// <see cref="IEnvoyManagementService.IsNameScoping"/>
        /// </summary>
        public bool IsNameScoping
        {
            get
            {
                return true;
            }
        }
    }
}
