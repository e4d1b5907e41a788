using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq; namespace NationalInstruments.Pxi.Platform.SystemModel
{
/// <summary>
/// Describes the information required for a NI PXI-8361.
/// </summary>
[ExportItemToCatalog(typeof(Pxi8361ModuleCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8361")]
[WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
[WithContextHelpMetadata("PXI-8361", "Model")]
public class Pxi8361ModuleCatalogItem : PxiRemoteControllerModuleCatalogItemExport<CopperG1X1ConnectorCatalogItem>
{
    /// <summary>
    /// The fully qualified name of this catalog item.
    /// </summary>
    public static readonly XName Name = CreatePxiPlatformName("Pxi8361");
}
}
