using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// Legacy catalog item; cannot have any server components
    [SourceModelPart]
    [LegacyCompatibility(SystemDiagramPackageCatalog.DeviceWithModulesCatalogItemXName)]
    public partial class DeviceWithModulesHardwareMatchingCommandDisplayInfoService
    {
    }
}
