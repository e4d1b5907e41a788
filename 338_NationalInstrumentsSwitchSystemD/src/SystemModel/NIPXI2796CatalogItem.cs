/*
 * Describes the NI PXI-2796 RF multiplexer switch module as an exported catalog item. Build uses
 * BuildPxi1Module, which fits the PxiHybridConnectorCatalogItem in its metadata. It then hands the
 * returned process to diagnostic setup and to a SwitchTopologyHelper, so those calls need it to
 * exist. No instance state is kept.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// CatalogItem for NI PXI-2796.
    /// </summary>
    [ExportItemToCatalog(typeof (NIPXI2796CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2796", 1, 4243, 30292)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem), 2, 0)]
    public class NIPXI2796CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2796", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXI-2796 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // SwitchPxiModuleDAQmxKind matches the ICatalogItemExport type argument, and
            // "NIPXI2796" equals the local part of Name; keep them aligned.
            var maxPxiModuleProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2796");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Dual6x1Multiplexer is the only PXI2796Topology value handed to the helper.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2796Topology.Dual6x1Multiplexer);
        }
    }
}
