using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    /// <summary>
    /// An Envoy service factory for creating an instance of an
    /// <see cref="ISystemDiagramDropHandler"/>.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ISystemDiagramDropHandler))]
    [BindsToModelDefinitionType("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    public class SoftwareSystemDiagramDropHandlerServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates an instance of an
        /// <see cref="ISystemDiagramDropHandler"/>.
        /// </summary>
        /// <returns>An instance of the envoy service.</returns>
        protected override EnvoyService CreateService()
        {
            // A new drop handler service is returned on every call; the factory holds no state. It
            // is exported for envoys whose model definition is a system diagram.
            return new SoftwareSystemDiagramDropHandlerService();
        }
    }
}
