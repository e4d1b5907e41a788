/*
 * Registers design-time services with the process service builder helper, each keyed by a service
 * contract and a model element kind, so tooling for the listed namespaces can look up the service
 * for a given element kind. Build is the only entry point, and it creates new service instances on
 * every call. Several kinds receive more than one registration, either under the same contract or
 * under different contracts.
 */
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Creates and registers an instance of each built-in type of command content service.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/SystemDesigner/Common/Decoration/SystemModel")]
    internal sealed class SystemDiagramCommandContentServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Diagram-General Commands
            helper.RegisterService<CommandContentService, ModuleResourceKind>(new SystemDocumentCommandContentService());
            // Uses the same service type as the module-resource registration above, but with a
            // separate instance for this kind.
            helper.RegisterService<CommandContentService, TargetBaseKind>(new SystemDocumentCommandContentService());
            helper.RegisterService<CommandContentService, ConnectorKind>(new ConnectorCommandContentService());
            helper.RegisterService<CommandContentService, EthernetConnectorKind>(new NetworkInterfaceCommandContentService());
            helper.RegisterService<CommandContentService, DocumentationNodeKind>(new DocumentationNodeCommandContentService());

            // This and the next two registrations all put a CommandContentService under
            // HardwareKind, each with its own type and instance.
            helper.RegisterService<CommandContentService, HardwareKind>(new HardwareCommandContentService());
            helper.RegisterService<CommandContentService, HardwareKind>(new HardwareAliasCommandContentService());
            helper.RegisterService<CommandContentService, HardwareKind>(new FirmwareUpdateCommandContentService());
            helper.RegisterService<CommandContentService, AccessoryKind>(new AccessoryCommandContentService());
            helper.RegisterService<CommandContentService, ModuleKind>(new ModuleCommandContentService());

            // A single instance is registered under two contracts, so the CommandContentService
            // and ICommandTargetContentService lookups for AccessorySlotKind reach the same object
            // and share any state it holds.
            var accessorySlotCommandContentService = new AccessorySlotContentService();
            helper.RegisterService<CommandContentService, AccessorySlotKind>(accessorySlotCommandContentService);
            helper.RegisterService<ICommandTargetContentService, AccessorySlotKind>(accessorySlotCommandContentService);

            // Port management is a separate contract from command content, so this does not
            // replace the HardwareKind registrations above.
            helper.RegisterService<PortManagementService, HardwareKind>(new FlexiblePortManagementService());

            helper.RegisterService<CommandContentService, DeviceKind>(new ReconfigurableConnectorCommandContentService());
            // Device and chassis kinds each get their own hardware-matching display info
            // implementation.
            helper.RegisterService<IHardwareMatchingCommandDisplayInfoService, DeviceKind>(new DeviceWithModulesHardwareMatchingCommandDisplayInfoService());
            helper.RegisterService<IHardwareMatchingCommandDisplayInfoService, ChassisKind>(new ChassisHardwareMatchingCommandDisplayInfoService());
            // Alias display is registered for HardwareKind as a whole, while the alias services
            // themselves are registered only for the serial and network interface kinds.
            helper.RegisterService<HardwareAliasDisplayService, HardwareKind>(new HardwareAliasDisplayService());
            helper.RegisterService<HardwareAliasService, SerialInterfaceKind>(new SerialInterfaceHardwareAliasService());
            helper.RegisterService<HardwareAliasService, NetworkInterfaceKind>(new NetworkInterfaceHardwareAliasService());
        }
    }
}
