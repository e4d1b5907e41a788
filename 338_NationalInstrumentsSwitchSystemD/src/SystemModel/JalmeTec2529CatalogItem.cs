/*
 * Describes the NI PXIe-2529 matrix switch module as an exported catalog item. Build gets a module
 * helper, creates a PXIe module process and adds diagnostic support to it. It then puts a terminal
 * block accessory slot on that process and hands the process to a SwitchTopologyHelper. Every call
 * after the creation step uses its result.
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
    /// CatalogItem for NI PXIe-2529.
    /// </summary>
    [ExportItemToCatalog(typeof (JalmeTec2529CatalogItem))]
    [WithHardwareIdentifierMetadata("National Instruments", "NI PXIe-2529", 1, 4243, 29638)]
    [WithHardwareDetectionMetadata(HardwareDetection.None)]
    [WithModuleMetadata(typeof (PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec2529CatalogItem : ICatalogItemExport<SwitchPxiModuleDAQmxKind>
    {
        /// <summary>
        /// Qualified name of the link.
        /// </summary>
        public static readonly XName Name = XName.Get("JalmeTec2529", "http://www.ni.com/Switch.SystemDesign.plugin/SystemModel");

        /// <summary>
        /// Builds the NI PXIe-2529 CatalogItem.
        /// </summary>
        /// <param name="builder">The catalog item builder to use during construction.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The helper is fetched early but used only once the process exists.
            var moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // The kind and "JalmeTec2529" must stay consistent with the ICatalogItemExport type
            // argument and the local part of Name.
            var process = builder.BuildPxieModule(SwitchPxiModuleDAQmxKind.Name, LocalizedStrings.PXI_Matrix_Switch_Module, "JalmeTec2529");
            builder.AddDiagnosticSupport(process);

            // The slot accepts three terminal block names; an accessory missing from this array is
            // not listed for the slot.
            moduleHighLevelHelper.AddAccessorySlot(process, "TerminalBlock", 0, new[] { "NITB2634", "NITB2635", "NITB2636"}, LocalizedStrings.Terminal_Block);

            SwitchTopologyHelper switchTopologyHelper = new SwitchTopologyHelper(builder);
            // Only these three two-wire matrix layouts are supplied as PXI2529Topology values for
            // this module.
            switchTopologyHelper.AddTopologyPropertiesForDevice(process, PXI2529Topology.TwoWireSingle8x16Matrix, PXI2529Topology.TwoWireSingle4x32Matrix, PXI2529Topology.TwoWireDual4x16Matrix);
        }
    }
}
