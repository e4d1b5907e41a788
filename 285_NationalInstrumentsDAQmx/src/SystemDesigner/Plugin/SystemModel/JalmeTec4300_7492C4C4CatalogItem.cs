/*
 * Describes one PXIe analog-input module to the system catalog. The class attributes export it
 * with hardware-identifier, detection, module and license metadata. Build supplies the rest when
 * the catalog builder calls it. It asks the builder for a module helper and uses that helper to
 * create a root process. It then attaches soft front panel, channel and discovery properties to
 * the root, and ends by adding the PXIe slot connector and a single accessory slot.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec4300_7492C4C4CatalogItem), AccessModifier = CatalogAccessModifier.Internal)]
    [WithHardwareIdentifierMetadata(1, 4243, 1955775684)]
    [WithHardwareDetectionMetadata(HardwareDetection.InjectedByOptimization)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
    [PartMetadata("LicenseIdentifier", new string[] {"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class JalmeTec4300_7492C4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>, ICatalogItemExport
    {
        // The local part is the same string that Build passes as the last argument of CreateRoot,
        // and the namespace is the one the other catalog items here also use.
        public static readonly XName Name = XName.Get("JalmeTec4300_7492C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");


        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later SetValue and Add call targets root, so this call has to come first.
            var root = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIAnalogInputModule, "JalmeTec4300_7492C4C4");
            builder.SetValue<IEnumerable<string>>(root, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
            {
                "NationalInstruments.InstrumentFramework.AnalogInput"
            });
            builder.SetValue<IReadOnlyList<string>>(root, DAQmxSymbols.AIChannels, new[]
            {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7"
            });
            // The reset and self-test modes are passed as int and self-calibration as bool; the
            // multifunction items here set the same three settings to the same values.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
            helper.AddModuleConnector(root, new SlotConnectorInfo("PXIe", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiePeripheralConnector"));
            // Index 0 goes with the name Connector0 and its localized label; the four strings are
            // the accessory names offered for this slot, including the Unknown and Unsupported SC
            // Express entries.
            helper.AddAccessorySlot(root, "Connector0", 0, new[]
            {
                "PXIe SC 8-chan chan-to-chan isolation",
                "PXIe SC 8-chan isolated current",
                "Unknown SC Express",
                "Unsupported SC Express"
            }, LocalizedStrings.Connector0);
        }
    }
}
