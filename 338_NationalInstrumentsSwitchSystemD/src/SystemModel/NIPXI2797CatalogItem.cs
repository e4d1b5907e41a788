/*
 * Describes the NI PXI-2797 RF multiplexer switch module as an exported catalog item. Build calls
 * BuildPxi1Module, which fits the PxiHybridConnectorCatalogItem in its metadata. The returned
 * process then goes to diagnostic setup and to a SwitchTopologyHelper, so it has to be created
 * first. The class stores nothing beyond its static Name.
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
    /// CatalogItem for NI PXI-2797.
    /// </summary>
    [ExportItemToCatalog(typeof (NIPXI2797CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2797", 1, 4243, 30293)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem), 3, 0)]
    public class NIPXI2797CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2797", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXI-2797 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind matches the ICatalogItemExport type argument, and "NIPXI2797" equals the
            // local part of Name; edit them together.
            var maxPxiModuleProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2797");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Single6x1TerminatedMultiplexer is the one PXI2797Topology value supplied for this
            // module.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2797Topology.Single6x1TerminatedMultiplexer);
        }
    }
}
