/*
 * Describes an eight-channel analog input module of the SC Express PXIe kind as a catalog entry.
 * Build gets the module helper from the builder, creates the root item, and then sets the front
 * panel, channel and discovery values on it. It finishes by adding the PXIe slot connector and one
 * accessory slot. Each call after CreateRoot works on the item that CreateRoot returns.
 */
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SoftFrontPanel;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Tdms;
using System.ComponentModel.Composition;
using System.Xml.Linq;


namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec4310_78DFC4C4CatalogItem),AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(1, 4243, 2027930820)]
    [WithHardwareDetectionMetadata(HardwareDetection.Undetected)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4310_78DFC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // This local name matches the string given to CreateRoot, so renaming one needs the other
        // renamed as well.
        public static readonly XName Name = XName.Get("JalmeTec4310_78DFC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        #region ICatalogItemExport Members

        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The kind is SCExpressPXIeModuleKind, which agrees with the generic argument of
            // ICatalogItemExport on this class.
            var item = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIAnalogInputModule, "JalmeTec4310_78DFC4C4", null, 1);
            builder.SetValue(item, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogInput",
            });
            // There are eight channels, ai0 to ai7. With single-digit suffixes, string order and
            // numeric order are the same here, unlike in the 32-channel lists.
            builder.SetValue(item, DAQmxSymbols.AIChannels, new string[] {
                "ai0",
                "ai1",
                "ai2",
                "ai3",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
            });
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as supported.
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, true);
            helper.AddModuleConnector(item, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Connector0, at index 0, accepts the eight-channel isolated accessory name or the
            // generic Unknown and Unsupported SC Express entries.
            helper.AddAccessorySlot(item, "Connector0", 0, new string[] {
                "PXIe SC 8-chan chan-to-chan isolation AI 600V",
                "Unknown SC Express",
                "Unsupported SC Express",
            }, LocalizedStrings.Connector0);
        }

        #endregion
    }
}
