using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Catalog item for the base PXI-8368 module metadata definition.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8368ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata(vendorName: "National Instruments", modelName: "NI PXI-8368")]
    [WithModuleMetadata(typeof(Pxi.SystemModel.Pxi1ControllerConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8368", "Model")]
    public class Pxi8368ModuleCatalogItem : PxiRemoteControllerModuleCatalogItemExport<FiberLCDuplexConnectorCatalogItem>
    {
        /// <summary>
        /// The fully qualified XName of the catalog item.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi8368");
    }
}
