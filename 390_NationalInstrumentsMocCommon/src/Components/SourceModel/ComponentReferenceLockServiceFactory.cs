/*
 * Creates a ComponentReferenceLockService for each ComponentDefinition envoy. It is exported as
 * ILockDocument, which the build specification aggregate queries, and is declared to also provide
 * IComponentReferenceObserver.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Factory for manufacturing the component reference lock service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [ProvidedInterface(typeof(IComponentReferenceObserver))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    internal class ComponentReferenceLockServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ComponentReferenceLockService();
        }
    }
}
