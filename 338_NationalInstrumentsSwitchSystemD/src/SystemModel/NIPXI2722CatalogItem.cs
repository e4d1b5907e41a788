/*
 * Describes the NI PXI-2722 programmable resistor module as an exported catalog item. Build calls
 * BuildPxi1Module, which fits the PxiHybridConnectorCatalogItem in its metadata. The returned
 * process then flows into diagnostic setup and a SwitchTopologyHelper, so the creation step must
 * come first. Only the static Name is stored.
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
    /// CatalogItem for NI PXI-2722.
    /// </summary>
    [ExportItemToCatalog(typeof (NIPXI2722CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXI-2722", 1, 4243, 30265)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiHybridConnectorCatalogItem), 1, 0)]
    public class NIPXI2722CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI2722", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXI-2722 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The kind matches the ICatalogItemExport type argument, and "NIPXI2722" equals the
            // local part of Name; rename them together.
            var maxPxiModuleProcess = builder.BuildPxi1Module(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Programmable_Resistor_Module, "NIPXI2722");
            builder.AddDiagnosticSupport(maxPxiModuleProcess);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Independent is the single PXI2722Topology value supplied for this module.
            switchTopologyHelper.AddTopologyPropertiesForDevice(maxPxiModuleProcess, PXI2722Topology.Independent);
        }
    }
}
