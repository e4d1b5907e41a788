/*
 * Registers one ISystemHardwareContentService per hardware kind, keyed by the kind type argument,
 * when the process service framework calls Build. The attributes mark this as a shared composition
 * part tied to the system model namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(NationalInstruments.SystemModel.SystemModelSourceModelConstants.Namespace.Name)]
    internal class ProductDocumentModelBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A single instance is registered for both DeviceKind and ChassisKind, so both kinds
            // resolve to the same object and any state it holds.
            SystemHardwareChassisContentService chassisContentService = new SystemHardwareChassisContentService();
            helper.RegisterService<ISystemHardwareContentService, DeviceKind>(chassisContentService);
            helper.RegisterService<ISystemHardwareContentService, ChassisKind>(chassisContentService);
            helper.RegisterService<ISystemHardwareContentService, AccessoryKind>(new SystemHardwareAccessoryContentService());
            helper.RegisterService<ISystemHardwareContentService, ModuleKind>(new SystemHardwareModuleContentService());
            helper.RegisterService<ISystemHardwareContentService, ModuleResourceKind>(new SystemHardwareModuleResourceContentService());
            helper.RegisterService<ISystemHardwareContentService, ConnectorKind>(new SystemHardwareCableConnectorContentService());
            // ModuleFunctionKind gets the static Instance rather than a new object, so repeated
            // builds share it.
            helper.RegisterService<ISystemHardwareContentService, ModuleFunctionKind>(NullSystemHardwareContentService.Instance);
        }
    }
}
