/*
 * Registers the per-kind services the system diagram relies on for the system model namespace.
 * These cover hardware content lookups for slots, targets and connector ports, grouping for
 * connectors, an SCT path provider for targets, SCT content for hardware, chassis slots, module
 * functions and accessory slots, and aliases for hardware. Each registration pairs a service
 * interface with a kind type, so one interface resolves to a different implementation per kind.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Editing.Envoys;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	[PartCreationPolicy(CreationPolicy.Shared)]
	[ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
	internal class SystemDiagramServiceBuilder : IProcessServiceBuilder
	{
		public void Build(IProcessServiceBuilderHelper helper)
		{
			helper.RegisterService<ISystemHardwareContentService, SlotKind>(new SystemHardwareSlotContentService());
			helper.RegisterService<ISystemHardwareContentService, TargetKind>(new SystemHardwareModuleContentService());
			// Connector ports get the shared Instance of the null content service instead of a new
			// object.
			helper.RegisterService<ISystemHardwareContentService, ConnectorPortKind>(NullSystemHardwareContentService.Instance);
			helper.RegisterService<ISystemHardwareGroupService, ConnectorKind>(new SystemHardwareGroupService(SystemHardwareConstants.CableConnectorHardwareGroup));
			helper.RegisterService<ISystemDocumentSctPathProviderService, TargetKind>(new TargetSctPathProviderService(TargetKind.Name));

			// Each SCT content service is given the kind instance fetched from the helper.
			// Hardware and module functions go through the Create factory, while slots use a
			// constructor.
			helper.RegisterService<ISystemDocumentSctContentService, HardwareKind>(HardwareSctContentService.Create(helper.GetKind<HardwareKind>()));
			helper.RegisterService<ISystemDocumentSctContentService, ChassisSlotKind>(new SlotSctContentService(helper.GetKind<ChassisSlotKind>()));
			helper.RegisterService<ISystemDocumentSctContentService, ModuleFunctionKind>(HardwareSctContentService.Create(helper.GetKind<ModuleFunctionKind>()));
			helper.RegisterService<ISystemDocumentSctContentService, AccessorySlotKind>(new SlotSctContentService(helper.GetKind<AccessorySlotKind>()));
			helper.RegisterService<HardwareAliasService, HardwareKind>(new HostAliasService());
		}
	}
}
