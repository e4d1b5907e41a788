/*
 * Describes a 32-channel analog input module of the SC Express PXIe kind as a catalog entry. Build
 * gets the module helper from the builder and creates the root item with it. It then attaches the
 * front panel, channel and discovery properties to that item through SetValue, and last adds the
 * PXIe slot connector and one accessory slot. Every later call takes the item returned by
 * CreateRoot, so that call has to come first. The class holds no state other than the static Name.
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
    /// <summary>
    /// These attributes export the entry privately to the catalog, give it a hardware identifier,
    /// mark it as undetected by hardware discovery and bind it to the PXIe peripheral connector
    /// catalog item.
    /// </summary>
    [PartMetadata("LicenseIdentifier", new string[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    [ExportItemToCatalog(typeof(JalmeTec4304_788EC4C4CatalogItem),AccessModifier = CatalogAccessModifier.Private)]
    [WithHardwareIdentifierMetadata(1, 4243, 2022622404)]
    [WithHardwareDetectionMetadata(HardwareDetection.Undetected)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4304_788EC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // The local name here is the same string passed to CreateRoot below, so the two must be
        // changed together.
        public static readonly XName Name = XName.Get("JalmeTec4304_788EC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

        #region ICatalogItemExport Members

        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The root takes its kind from SCExpressPXIeModuleKind, which matches the generic
            // argument of ICatalogItemExport on the class.
            var item = helper.CreateRoot(SCExpressPXIeModuleKind.Name, LocalizedStrings.PXIAnalogInputModule, "JalmeTec4304_788EC4C4", null, 1);
            builder.SetValue(item, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogInput",
            });
            // The names are in string sort order, so ai10 follows ai1 and ai2 comes after ai19.
            // The list still holds each of ai0 to ai31 exactly once.
            builder.SetValue(item, DAQmxSymbols.AIChannels, new string[] {
                "ai0",
                "ai1",
                "ai10",
                "ai11",
                "ai12",
                "ai13",
                "ai14",
                "ai15",
                "ai16",
                "ai17",
                "ai18",
                "ai19",
                "ai2",
                "ai20",
                "ai21",
                "ai22",
                "ai23",
                "ai24",
                "ai25",
                "ai26",
                "ai27",
                "ai28",
                "ai29",
                "ai3",
                "ai30",
                "ai31",
                "ai4",
                "ai5",
                "ai6",
                "ai7",
                "ai8",
                "ai9",
            });
            builder.SetValue(item, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(item, DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration is reported as unsupported here, while the other three entries set
            // it to true.
            builder.SetValue(item, DiscoverySymbols.SupportsSelfCalibration, false);
            helper.AddModuleConnector(item, new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Connector0, at index 0, accepts one specific accessory name or the two generic SC
            // Express entries, Unknown and Unsupported.
            helper.AddAccessorySlot(item, "Connector0", 0, new string[] {
                "PXIe SC 32-chan filtered AI 42V",
                "Unknown SC Express",
                "Unsupported SC Express",
            }, LocalizedStrings.Connector0);
        }

        #endregion
    }
}
