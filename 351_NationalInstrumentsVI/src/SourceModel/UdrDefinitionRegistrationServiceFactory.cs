/*
 * Keeps the host's UdrCustomTypeSerializer in step with UDR definition envoys. The factory binds
 * only to UdrDefinition envoys whose owning target has the default compiled-target keyword.
 * ImmediateBind marks it to bind immediately rather than on demand. Each service it creates
 * registers its envoy when attached and unregisters it when detached.
 */
using NationalInstruments.SourceModel.Envoys;

using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This service is used to register the definition with the compiled target.
    /// </summary>
    [ExportEnvoyServiceFactory]
    [BindsToModelDefinitionType(UdrDefinition.ModelDefinitionTypeLocalName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
    [BindsIfOwningTargetHasKeyword(NationalInstruments.MocCommon.SourceModel.MocCommonConstants.DefaultCompiledTarget, NationalInstruments.MocCommon.SourceModel.MocCommonConstants.MocCommonNamespace)]
    [ImmediateBind]
    internal class UdrDefinitionRegistrationServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new RegistrationService();
        }

        private class RegistrationService : EnvoyService
        {
            /// <inheritdoc/>
            protected override void OnAttached(Envoy associatedEnvoy)
            {
                // Both handlers ask the same Host for the serializer instance, so the registration
                // made here is undone on that same instance in OnDetach.
                UdrCustomTypeSerializer.GetInstance(Host).RegisterDefinitionEnvoy(associatedEnvoy);
            }

            /// <inheritdoc/>
            protected override void OnDetach(Envoy associatedEnvoy)
            {
                UdrCustomTypeSerializer.GetInstance(Host).UnregisterDefinitionEnvoy(associatedEnvoy);
            }
        }
    }
}
