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
    /// This class acts as a Hardware Definition.
    /// </summary>
    /// <remarks>
    /// It defines the behavior, connector instances, and manager InstanceExtender created when
    /// a <see cref="DeviceKind"/> is dropped into a diagram while using Pxi Platform.
    /// </remarks>
    [ExportItemToCatalog(typeof(Pxi8367ModuleCatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-8367")]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem))]
    [WithContextHelpMetadata("PXI-8367", "Model")]
    public class Pxi8367ModuleCatalogItem : PxiRemoteControlModuleCatalogItemExport<FiberLCDuplexConnectorCatalogItem>
    {
        /// <summary>
        /// The name of the <see cref="Pxi8367ModuleCatalogItem"/>.
        /// </summary>
        public static readonly XName Name = CreatePxiPlatformName("Pxi8367");
    }
}
