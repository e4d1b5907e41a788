/*
 * Describes the NI PXI-2599 RF relay module as an exported catalog item. Unlike the PXIe items,
 * Build calls BuildPxi1Module, which fits the PxiHybridConnectorCatalogItem named in its metadata.
 * The resulting process then goes to diagnostic setup and to a SwitchTopologyHelper, so creation
 * has to happen first.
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
    /// CatalogItem for NI PXI-2599.
    /// </summary>
    [ExportItemToCatalog(typeof (NIPXI2599CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2599", 1, 4243, 29100)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2599CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2599", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXI-2599 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // SwitchPxiModuleDAQmxKind matches the ICatalogItemExport type argument, and
            // "NIPXI2599" equals the local part of Name; change them together.
            var maxPxiModuleProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Relay_Module, "NIPXI2599");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // X2SPDT is the single PXI2599Topology value supplied for this module.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2599Topology.X2SPDT);
        }
    }
}
