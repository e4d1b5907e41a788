/*
 * Registers one detectable PXI switch module in the catalog, with its identity given by the
 * attributes. When Build runs, it creates the module through the builder, enables diagnostics on
 * it and hands it to a topology helper that shares the same builder. Each of the later steps works
 * on the module object returned by the first.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    /// <summary>
    /// Class used to define a catalog item.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI2545CatalogItem))]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2545", 1, 0x1093, 0x72D0)]
    [WithHardwareDetectionMetadata(HardwareDetection.Detectable)]
    public class NIPXI2545CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        public void Build(ICatalogItemBuilder builder)
        {
            // The multiplexer display string comes from the localized resources, and the
            // identifier string matches the local name of Name.
            var deviceProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_RF_Multiplexer_Switch_Module, "NIPXI2545");
            builder.AddDiagnosticSupport(deviceProcess);

            var topologyHelper = new SwitchTopologyHelper(builder);
            // A single topology value is passed, so this call supplies only that one topology to
            // the module.
            topologyHelper.AddTopologyPropertiesForDevice(deviceProcess, PXI2545Topology.Single4x1TerminatedMultiplexer);
        }

        /// <summary>
        /// Combines the module identifier with a fixed XML namespace, so two items that share a
        /// local name are still told apart by namespace.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2545", "http://www.vendor.example/Switch.SystemDesign.plugin/SystemModel");
    }
}
