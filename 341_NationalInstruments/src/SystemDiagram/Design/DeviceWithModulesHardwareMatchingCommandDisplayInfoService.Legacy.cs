using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    // Left out of the build (waiting): no file gives the catalog item's XName, and no part declares these attributes.
    /// Legacy catalog item; cannot have any server components
    [SourceModelPart]
    [LegacyCompatibility(SystemDiagramPackageCatalog.DeviceWithModulesCatalogItemXName)]
    public partial class DeviceWithModulesHardwareMatchingCommandDisplayInfoService
    {
    }
}
