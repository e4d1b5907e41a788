/*
 * Describes the NI PXI-2799 RF relay module as an exported catalog item. Build calls
 * BuildPxi1Module, which fits the PxiHybridConnectorCatalogItem in its metadata. It then passes
 * the returned process to diagnostic setup and to a SwitchTopologyHelper, so both later calls
 * depend on it. Only the static Name is stored.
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
    /// CatalogItem for NI PXI-2799.
    /// </summary>
    [ExportItemToCatalog(typeof (NIPXI2799CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2799", 1, 4243, 30295)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2799CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2799", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXI-2799 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // SwitchPxiModuleDAQmxKind matches the ICatalogItemExport type argument, and
            // "NIPXI2799" equals the local part of Name; rename them together.
            var maxPxiModuleProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Relay_Module, "NIPXI2799");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // X2SPDT is the single PXI2799Topology value supplied for this module.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2799Topology.X2SPDT);
        }
    }
}
