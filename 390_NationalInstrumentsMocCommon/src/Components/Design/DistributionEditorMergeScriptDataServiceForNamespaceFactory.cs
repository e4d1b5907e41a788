/*
 * Supplies the distribution editor's merge script data service to name-scoping envoys inside a
 * component, reusing the MergeScriptDataService type of the component-level factory. Binding is
 * limited to envoys whose manager references a component definition and whose owning scope
 * resolves upward automatically.
 */
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Distributions.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Design
{
    [ExportEnvoyServiceFactory(typeof(IProvideMergeScriptData))]
    [NationalInstruments.Core.BindsToKeyword("NameScopingEnvoy")]
    internal sealed class DistributionEditorMergeScriptDataServiceForNamespaceFactory : DistributionEditorMergeScriptDataServiceFactory<DistributionEditorMergeScriptDataServiceForComponentFactory.MergeScriptDataService>
    {
        protected override bool VerifyBindingCore(Envoy envoy)
        {
            // Only create merge script data service for namespace envoys owned by the root namespace of a component
            return IsComponentNamespaceEnvoy(envoy);
        }

        private bool IsComponentNamespaceEnvoy(Envoy envoy)
        {
            // "?. ... == true" treats a missing referencing envoy as false, and && ensures the
            // owning scope is examined only for component envoys.
            return envoy.EnvoyManager.ReferencingEnvoy?.IsComponentDefinitionEnvoy() == true
                && envoy.GetSelfOwningScope().Scope.AutomaticallyResolveUp;
        }
    }
}
