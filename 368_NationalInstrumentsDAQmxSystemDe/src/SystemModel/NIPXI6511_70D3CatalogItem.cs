/*
 * Describes a PXI digital input module to the catalog. Build creates a root of
 * DigitalIOPXIModuleKind through the module helper, then attaches a front panel list, input lines
 * and ports, and discovery settings. Last, it adds a PXI module connector instead of accessory
 * slots. The class-level WithModuleMetadata attribute names the PxiHybridConnectorCatalogItem
 * type, and the same connector name appears as the local part of the XName passed in Build.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Besides the catalog export and hardware attributes shared with the PCI items, this item
    /// carries module metadata that refers to the PXI hybrid connector catalog type.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6511_70D3CatalogItem), AccessModifier = CatalogAccessModifier.Hidden)]
    [WithModuleMetadata(typeof(PxiHybridConnectorCatalogItem), 1, 0)]
    [WithHardwareIdentifierMetadata(1, 4243, 28883)]
    [WithHardwareDetectionMetadata(HardwareDetection.Unsupported)]
    [PartMetadata("LicenseIdentifier", new string[]
    {"{D040593E-F184-4AE5-9FEF-C98560B096D8}",
     "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPXI6511_70D3CatalogItem : ICatalogItemExport<DigitalIOPXIModuleKind>
    {
        public static readonly XName Name = XName.Get("NIPXI6511_70D3", "http://www.vendor.example/DAQmx.SystemDesigner.Plugin/SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root kind and the localized display name mark this entry as a PXI digital I/O
            // module, and every later call targets this root.
            IProcess root = moduleHelper.CreateRoot(DigitalIOPXIModuleKind.Name, LocalizedStrings.PXIDigitalIOModule, "NIPXI6511_70D3", null, 1);

            // Only the digital input front panel is listed. This item sets no output channel, line
            // or port symbols.
            builder.SetValue(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[]
            {
                "NationalInstruments.InstrumentFramework.DigitalInput"
            });

            // Sixty-four input lines, eight on each port from port0 to port7. They are listed in
            // numeric order, since every index is a single digit.
            builder.SetValue(root, DAQmxSymbols.DILines, new string[]
            {
                "port0/line0",
                "port0/line1",
                "port0/line2",
                "port0/line3",
                "port0/line4",
                "port0/line5",
                "port0/line6",
                "port0/line7",
                "port1/line0",
                "port1/line1",
                "port1/line2",
                "port1/line3",
                "port1/line4",
                "port1/line5",
                "port1/line6",
                "port1/line7",
                "port2/line0",
                "port2/line1",
                "port2/line2",
                "port2/line3",
                "port2/line4",
                "port2/line5",
                "port2/line6",
                "port2/line7",
                "port3/line0",
                "port3/line1",
                "port3/line2",
                "port3/line3",
                "port3/line4",
                "port3/line5",
                "port3/line6",
                "port3/line7",
                "port4/line0",
                "port4/line1",
                "port4/line2",
                "port4/line3",
                "port4/line4",
                "port4/line5",
                "port4/line6",
                "port4/line7",
                "port5/line0",
                "port5/line1",
                "port5/line2",
                "port5/line3",
                "port5/line4",
                "port5/line5",
                "port5/line6",
                "port5/line7",
                "port6/line0",
                "port6/line1",
                "port6/line2",
                "port6/line3",
                "port6/line4",
                "port6/line5",
                "port6/line6",
                "port6/line7",
                "port7/line0",
                "port7/line1",
                "port7/line2",
                "port7/line3",
                "port7/line4",
                "port7/line5",
                "port7/line6",
                "port7/line7"
            });

            // Ten names: the eight ports used as prefixes in DILines, plus port0_32 and port4_32,
            // which appear in no line name. The list is in ordinal string order.
            builder.SetValue(root, DAQmxSymbols.DIPorts, new string[]
            {
                "port0",
                "port0_32",
                "port1",
                "port2",
                "port3",
                "port4",
                "port4_32",
                "port5",
                "port6",
                "port7"
            });

            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int) HardwareResetMode.Internal);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.External);
            // Self-calibration is false here, while both PCI items set it to true.
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, false);
            
            // The explicit cast parses the brace-wrapped "{namespace}local" string into an XName
            // with that namespace and local name. The connector is registered under the "PXI"
            // label through the module helper rather than the accessory interface.
            moduleHelper.AddModuleConnector(root, new SlotConnectorInfo("PXI", (XName)"{http://www.vendor.example/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
        }
    }
}
