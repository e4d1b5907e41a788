/*
 * Registers a PXI embedded controller model in the catalog, tagged with its hardware identifier,
 * native platform support, the connector module type it fits and a context help key. Its ports
 * come from builders defined on the base class: one Ethernet interface, USB, GPIB and serial.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel; namespace NationalInstruments.Pxi.Platform.SystemModel
{
/// <summary>
/// The catalog item type named here is this class itself, so the attribute and the class name must
/// be renamed together.
/// </summary>
[ExportItemToCatalog(typeof(Pxi8106ControllerCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
[WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8106")]
[WithPlatformSupportMetadata(PlatformSupportType.Native)]
[WithModuleMetadata(typeof(Pxi1ControllerConnectorCatalogItem))]
[WithContextHelpMetadata("PXI-8106", "Model")]
public class Pxi8106ControllerCatalogItem : PxiEmbeddedControllerCatalogItemExport<PxiEmbeddedControllerKind>
{
    /// <summary>
    /// The fully qualified name of this catalog item.
    /// </summary>
    public static readonly XName Name = CreatePxiPlatformName("Pxi8106");
    /// <summary>
    /// Each read builds a new array, so no caller shares or changes the list; GPIB is the port this
    /// model adds.
    /// </summary>
    private protected override IEnumerable<IPxiEmbeddedControllerPortBuilder> Ports => new IPxiEmbeddedControllerPortBuilder[]
    {
        GetEthernetWithInterfaceCount(1),
        Usb, Gpib, Serial
    };
}
}
