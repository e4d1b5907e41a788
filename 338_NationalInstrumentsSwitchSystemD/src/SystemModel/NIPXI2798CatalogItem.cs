/*
 * Describes the NI PXI-2798 transfer switch module as an exported catalog item. Build calls
 * BuildPxi1Module, which fits the PxiHybridConnectorCatalogItem in its metadata. It then feeds the
 * returned process to diagnostic setup and to a SwitchTopologyHelper, so creation must come first.
 * No instance state is held.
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
    /// CatalogItem for NI PXI-2798.
    /// </summary>
    [ExportItemToCatalog(typeof (NIPXI2798CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2798", 1, 4243, 30294)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem), 2, 0)]
    public class NIPXI2798CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2798", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXI-2798 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind matches the ICatalogItemExport type argument, and "NIPXI2798" equals the
            // local part of Name; keep the three consistent.
            var maxPxiModuleProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Transfer_Switch_Module, "NIPXI2798");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // DualTransfer is the only PXI2798Topology value handed to the helper.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2798Topology.DualTransfer);
        }
    }
}
