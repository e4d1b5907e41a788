/*
 * Describes the NI PXI-2720 programmable resistor module as an exported catalog item. Build uses
 * BuildPxi1Module, which fits the PxiHybridConnectorCatalogItem in its metadata. It then passes
 * the returned process to diagnostic setup and to a SwitchTopologyHelper, so those two calls rely
 * on the first. The class holds no instance state.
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
    /// CatalogItem for NI PXI-2720.
    /// </summary>
    [ExportItemToCatalog(typeof (NIPXI2720CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2720", 1, 4243, 30264)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2720CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2720", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXI-2720 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind matches the ICatalogItemExport type argument, and "NIPXI2720" equals the
            // local part of Name; keep them in step.
            var maxPxiModuleProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Programmable_Resistor_Module, "NIPXI2720");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Independent is the only PXI2720Topology value handed to the helper.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2720Topology.Independent);
        }
    }
}
