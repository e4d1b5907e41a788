using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>
    /// Provides a factory for the <see cref="IDirtyStateNotificationService"/> envoy service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDirtyStateNotificationService))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    sealed class SystemDiagramDirtyStateNotificationServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each bound system diagram definition gets its own instance; all dirty-state behavior
            // is inherited unchanged.
            return new SystemDiagramDirtyStateNotificationService();
        }

        /// <summary>
        /// An implementation of <see cref="IDirtyStateNotificationService"/> that uses the default implementation
        /// from <see cref="DefaultDirtyStateNotificationService"/>.
        /// </summary>
        private sealed class SystemDiagramDirtyStateNotificationService : DefaultDirtyStateNotificationService
        {
        }
    }
}
