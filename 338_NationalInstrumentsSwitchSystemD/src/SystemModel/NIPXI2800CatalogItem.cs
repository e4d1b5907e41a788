using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// CatalogItem for NI PXI-2800 Carrier.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2800CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2800", 1, 4243, 29810)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 4, 1)]
    public class NIPXI2800CatalogItem : ICatalogItemExport<SwitchBlockCarrierKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2800", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXI-2800 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The carrier is a SwitchBlock kind, not a switch module, so it gets no diagnostics
            // and no topology; its metadata declares 4 slots with a second value of 1 where the
            // other cards use 0.
            builder.BuildPxi1Module(SwitchBlockCarrierKind.Name, LocalizedStrings.PXI_Carrier_Module_for_SwitchBlock, "NIPXI2800");
        }
    }
}
