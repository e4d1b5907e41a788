using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Desktop.SystemModel
{
    /// <summary>
    /// This class defines and sets up the services the SystemDefinition model can use for
    /// Target services. All parts of target services need to be implemented and defined
    /// for the model to be able to register targets.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetInfoService))]
    [BindsToKeyword(DevSystem.ModelDefinitionTypeLocalName, "http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    [Weight(1.0d)]
    internal class DevSystemTargetServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // The target info for DevSystem is delegated to a forwarding service instead of being
            // supplied here. The weight of 1.0 sets its rank among factories bound to the same
            // keyword.
            return new ForwardingTargetService();
        }
    }
}
