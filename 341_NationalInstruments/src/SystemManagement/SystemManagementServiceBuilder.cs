using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// A service builder to register System Designer core extension services.
    /// </summary>
    [ProcessServiceBuilder(SystemDesignerNamespaces.SystemModel)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class SystemManagementServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Services are registered per element kind. The same service type can be bound once to
            // HardwareKind and again to SlotKind or AccessoryKind.
            helper.RegisterService<IHardwareMatchComparer, HardwareKind>(new HardwareMatchComparer());

            // Configure the update of module parameters based on the current system diagram.
            helper.RegisterService<IModuleUpdateCustomizationService, HardwareKind>(new ModuleUpdateSymbolCopierService());
            helper.RegisterService<IModuleUpdateCustomizationService, SlotKind>(new ModuleUpdateSymbolCopierService());

            // Configure the deployment options for all hardware and accessory deployments.
            helper.RegisterService<DeploymentOptions, HardwareKind>(new DeploymentOptions(supportsOtherExpertTypes: false, HardwareDetection.Automatic));
            // Accessories allow other expert types and use manual detection. Hardware uses
            // automatic detection and allows only its own expert types.
            helper.RegisterService<DeploymentOptions, AccessoryKind>(new DeploymentOptions(supportsOtherExpertTypes: true, HardwareDetection.Manual));
        }
    }
}
