/*
 * Registers a PXIe Ethernet module in the catalog with its hardware identifier, required platform
 * service packages, peripheral connector type, driver-backed platform support and help key.
 * InterfaceCount sets its number of network interfaces, two per instance.
 */
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement; namespace NationalInstruments.Pxi.Platform.SystemModel
{
/// <summary>
/// No AccessModifier is set, unlike the controller items, so the catalog's default access applies
/// to this entry.
/// </summary>
[ExportItemToCatalog(typeof(Pxie8285ModuleCatalogItem))]
[WithAssociatedPackageVersionMetadata("ni-pxiplatformservices", "21.5")]
[WithAssociatedPackageVersionMetadata("ni-pxiplatformservices-runtime", "21.5")]
[WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8285", 1, 0x00001093, 0x00007AEA)]
[WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
[WithPlatformSupportMetadata(PlatformSupportType.NetAndNativeDriverBacked)]
[WithContextHelpMetadata("PXIe-8285", "Model")]
public class Pxie8285ModuleCatalogItem : PxiEthernetModuleCatalogItemExport
{
    /// <summary>
    /// The fully qualified name of this catalog item.
    /// </summary>
    public static readonly XName Name = CreatePxiPlatformName("Pxie8285");
    /// <summary>
    /// The number of network interfaces in each instance of 8285.
    /// </summary>
    protected override int InterfaceCount => 2;
}
}
