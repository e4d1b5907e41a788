/*
 * Classifies the component that owns an envoy, as a MEF export of
 * IOwningComponentInformationProvider. Envoys under a repository manager definition short-circuit
 * to RepositoryManager before any configuration is looked up; without an active configuration or a
 * component definition envoy the answer is Invalid. Otherwise the result bundles a source library
 * flag, the component's extended qualified name, a build spec and whether the component is in edit
 * or used by reference.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [Export(typeof(IOwningComponentInformationProvider))]
    internal sealed class OwningComponentInformationProvider : IOwningComponentInformationProvider
    {
        public OwningComponentInformation GetOwningComponentInformation(Envoy envoy)
        {
            envoy.VerifyArgumentIsNotNull(nameof(envoy));

            if (envoy.IsUnderRepositoryManagerDefinition())
            {
                return OwningComponentInformation.RepositoryManager;
            }

            var componentDefinitionEnvoy = envoy.GetSelfOrOwningComponentDefinitionEnvoy();
            var componentConfiguration = envoy.GetActiveComponentConfiguration();

            if (componentConfiguration == null || componentDefinitionEnvoy == null)
            {
                return OwningComponentInformation.Invalid;
            }

            // True only for a source library component that cannot be built on the current target;
            // any other subtype, or a buildable source library, gives false.
            var isSourceLibraryComponent = componentConfiguration.ComponentSubtype is SourceLibraryComponentSubtype
                && !ComponentSubtypeHelpers.IsBuildableOnCurrentTarget(componentDefinitionEnvoy);

            var buildSpec = componentDefinitionEnvoy.CreateBuildSpecForComponentEnvoy(true);
            var componentName = ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(envoy.GetSelfOrOwningComponentDefinitionEnvoy());
            // Defaults to InEdit; a referenced component definition envoy switches it to
            // ByReference.
            var typeOfComponent = OwningComponentInformation.TypeOfComponent.InEdit;
            if (componentDefinitionEnvoy.IsReferencedComponentEnvoy())
            {
                typeOfComponent = OwningComponentInformation.TypeOfComponent.ByReference;
            }

            return new OwningComponentInformation(isSourceLibraryComponent, componentName, buildSpec, typeOfComponent);
        }
    }
}
