using System.ComponentModel.Composition;
using Foundation;
using System.Xml.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// Provides the catalog item for the Pxi8364 remote control module.
    /// </summary>
    [ExportItemToCatalog(typeof(Pxi8364ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8364")]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8364", "Model")]
    public class Pxi8364ModuleCatalogItem : PxiRemoteControlModuleCatalogItemExport<CopperG1X1ConnectorCatalogItem>
    {
        /// <summary>
        /// The name of the <see cref="Pxi8364ModuleCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi8364");
    }
}
