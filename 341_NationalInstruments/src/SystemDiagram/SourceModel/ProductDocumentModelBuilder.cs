/*
 * Registers hardware content services for chassis, device, module, cable connector, accessory,
 * module resource and module function kinds whenever the process service builder runs.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Registers the hardware content services for product kinds.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class ProductDocumentModelBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Chassis and device kinds both receive the chassis set of content services.
            helper.RegisterChassisContentServices<ChassisKind>();
            helper.RegisterChassisContentServices<DeviceKind>();
            helper.RegisterModuleContentServices<ModuleKind>();
            // The lines after this one cast the helper to IKindServiceBuilderHelper to register
            // individual services. Accessory kinds get both a design and a live content service,
            // module kinds also get a facade service, and module function kinds get the shared
            // null content service instance.
            helper.RegisterCableConnectorContentServices<ConnectorKind>();
            ((IKindServiceBuilderHelper)helper).RegisterService<ISystemHardwareContentService, AccessoryKind>(new SystemHardwareAccessoryDesignContentService());
            ((IKindServiceBuilderHelper)helper).RegisterService<ISystemHardwareContentService, AccessoryKind>(new SystemHardwareAccessoryLiveContentService());
            ((IKindServiceBuilderHelper)helper).RegisterService<ISystemHardwareFacadeService, ModuleKind>(new SystemHardwareModuleDesignContentService());
            ((IKindServiceBuilderHelper)helper).RegisterService<ISystemHardwareContentService, ModuleResourceKind>(new SystemHardwareModuleResourceContentService());
            ((IKindServiceBuilderHelper)helper).RegisterService<ISystemHardwareContentService, ModuleFunctionKind>(NullSystemHardwareContentService.Instance);
        }
    }
}
