using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SystemModel.Envoys
{
    /// <summary>
    /// Service factory for the default envoy service that runs in the process that the System Diagram Editor bound
    /// envoy is in.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDirtyStateNotificationService))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal class SystemDiagramDirtyStateNotificationServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // A new service is created per call, one per bound system diagram envoy.
            return new SystemDiagramDirtyStateNotificationService();
        }

        /// <summary>
        /// Default envoy service.
        /// </summary>
        private sealed class SystemDiagramDirtyStateNotificationService : DefaultDirtyStateNotificationService
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="SystemDiagramDirtyStateNotificationService"/> class.
            /// </summary>
            public SystemDiagramDirtyStateNotificationService()
            {
            }
        }
    }
}
