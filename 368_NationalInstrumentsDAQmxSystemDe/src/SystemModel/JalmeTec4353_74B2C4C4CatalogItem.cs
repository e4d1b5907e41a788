/*
 * Declares the catalog entry for an SC Express PXIe temperature input module with 32 analog input
 * channels. Unlike the strain entries, it also lists internal channels. Build creates the root
 * process with the temperature input label and sets the public and internal channel lists,
 * discovery values, the PXIe connector, and one accessory slot. Every value is written onto the
 * root process, so CreateRoot has to run before the rest.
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
    [ExportItemToCatalog(typeof(JalmeTec4353_74B2C4C4CatalogItem))]
    [PartMetadata("LicenseIdentifier", new []{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 1957872836)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4353_74B2C4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        public static readonly XName Name = XName.Get("JalmeTec4353_74B2C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display string is the temperature input resource rather than the strain bridge
            // one.
            IProcess rootProcess = moduleHighLevelHelper.CreateRoot(SCExpressPXIeModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXITemperatureInputModule, "JalmeTec4353_74B2C4C4", null, 1);
            builder.SetValue(rootProcess,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{"NationalInstruments.InstrumentFramework.AnalogInput"});
            // The 32 names, ai0 to ai31, are sorted as text rather than by number: "ai10" through
            // "ai19" come right after "ai1", and "ai2" only follows "ai19". A new name must follow
            // that order if the list is to stay consistent.
            builder.SetValue(rootProcess,DAQmxSymbols.AIChannels, new []{"ai0","ai1","ai10","ai11","ai12","ai13","ai14","ai15","ai16","ai17","ai18","ai19","ai2","ai20","ai21","ai22","ai23","ai24","ai25","ai26","ai27","ai28","ai29","ai3","ai30","ai31","ai4","ai5","ai6","ai7","ai8","ai9"});
            // Ten internal channel names in a separate list: two "_aignd" entries and eight
            // cold-junction temperature entries numbered 0 to 7.
            builder.SetValue(rootProcess,DAQmxSymbols.AIInternalChannels, new []{"_aignd_vs_aignd0","_aignd_vs_aignd1","_cjtemp0","_cjtemp1","_cjtemp2","_cjtemp3","_cjtemp4","_cjtemp5","_cjtemp6","_cjtemp7"});
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedSelfTestModes, 1);
            builder.SetValue(rootProcess,DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHighLevelHelper.AddModuleConnector(rootProcess,new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // This slot accepts four accessory names, including a calibration variant of the
            // 32-channel thermocouple accessory in addition to the generic unknown and unsupported
            // entries.
            moduleHighLevelHelper.AddAccessorySlot(rootProcess,"Connector0",0,new []{"PXIe SC 32-chan thermocouple","PXIe SC 32-chan thermocouple calibration","Unknown SC Express","Unsupported SC Express"},NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
        }
    }
}
