/*
 * Declares a second SC Express PXIe strain bridge catalog entry that builds exactly the same model
 * as the 4330 entry: eight analog input channels, one analog input soft front panel, one PXIe
 * connector and one accessory slot. Only the exported type, the XName and the third hardware
 * identifier value differ. Build creates the root process first and then sets values on it.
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
    /// <summary>
    /// The export attribute names this class itself, and the third identifier value is the only
    /// metadata that sets it apart from the 4330 entry.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4331_74A9C4C4CatalogItem))]
    [PartMetadata("LicenseIdentifier", new []{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 1957283012)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4331_74A9C4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // The local name is repeated as a literal in CreateRoot; the two must be edited together
        // because neither reads the other.
        public static readonly XName Name = XName.Get("JalmeTec4331_74A9C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // The display string is the shared strain bridge resource, so this module shows the
            // same label as the 4330.
            IProcess rootProcess = moduleHighLevelHelper.CreateRoot(SCExpressPXIeModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXIStrainBridgeInputModule, "JalmeTec4331_74A9C4C4", null, 1);
            builder.SetValue(rootProcess,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{"NationalInstruments.InstrumentFramework.AnalogInput"});
            builder.SetValue(rootProcess,DAQmxSymbols.AIChannels, new []{"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedSelfTestModes, 1);
            // With calibration unsupported, the discovery values here are identical to the 4330
            // entry.
            builder.SetValue(rootProcess,DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHighLevelHelper.AddModuleConnector(rootProcess,new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // One slot at index 0, accepting the 8-channel bridge accessory or the generic unknown
            // and unsupported SC Express names.
            moduleHighLevelHelper.AddAccessorySlot(rootProcess,"Connector0",0,new []{"PXIe SC 8-chan bridge","Unknown SC Express","Unsupported SC Express"},NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
        }
    }
}
