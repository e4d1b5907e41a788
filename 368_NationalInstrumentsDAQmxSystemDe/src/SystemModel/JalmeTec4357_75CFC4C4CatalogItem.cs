/*
 * Declares the catalog entry for an SC Express PXIe temperature input module with 20 analog input
 * channels and an RTD accessory slot. Build follows the same order as the other SC Express
 * entries: it gets the helper, creates the root process, and sets the soft front panel, channel
 * and discovery values. It then adds the PXIe connector and slot. No internal channel list is set
 * here, unlike the 4353 entry.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.DataManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    [ExportItemToCatalog(typeof(JalmeTec4357_75CFC4C4CatalogItem))]
    [PartMetadata("LicenseIdentifier", new []{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 1976550596)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4357_75CFC4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // The literal passed to CreateRoot repeats this local name, so both strings have to be
        // updated together.
        public static readonly XName Name = XName.Get("JalmeTec4357_75CFC4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // This uses the same temperature input label as the 4353, so the two modules differ
            // only in channels and accessories.
            IProcess rootProcess = moduleHighLevelHelper.CreateRoot(SCExpressPXIeModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXITemperatureInputModule, "JalmeTec4357_75CFC4C4", null, 1);
            builder.SetValue(rootProcess,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{"NationalInstruments.InstrumentFramework.AnalogInput"});
            // The 20 names, ai0 to ai19, are in text order: after "ai1" come "ai10" through
            // "ai19", then "ai2" through "ai9".
            builder.SetValue(rootProcess,DAQmxSymbols.AIChannels, new []{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai3","ai4","ai5","ai6","ai7","ai8","ai9"});
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedSelfTestModes, 1);
            // Self-calibration stays unsupported, and reset and self-test keep the value 1.
            builder.SetValue(rootProcess,DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHighLevelHelper.AddModuleConnector(rootProcess,new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Slot index 0 accepts the 20-channel RTD accessory or the generic unknown and
            // unsupported SC Express names.
            moduleHighLevelHelper.AddAccessorySlot(rootProcess,"Connector0",0,new []{"PXIe SC 20-chan RTD","Unknown SC Express","Unsupported SC Express"},NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
        }
    }
}
