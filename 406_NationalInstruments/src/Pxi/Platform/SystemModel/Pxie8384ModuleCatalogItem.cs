using System.ComponentModel.Composition;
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
    /// This class acts as a Hardware Definition.
    /// </summary>
    /// <remarks>
    /// It defines the behavior, connector instances, and manager InstanceExtender created when
    /// a <see cref="DeviceKind"/> is dropped into a diagram while using Pxi Platform.
    /// </remarks>
    [ExportItemToCatalog(typeof(Pxie8384ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-8384")]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
    [WithContextHelpMetadata("PXIe-8384", "Model")]
    public class Pxie8384ModuleCatalogItem : PxiRemoteControlModuleCatalogItemExport<CopperG1X8ConnectorCatalogItem>
    {        
        /// <summary>
        /// The name of the <see cref="Pxie8384ModuleCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxie8384");
    }
}
