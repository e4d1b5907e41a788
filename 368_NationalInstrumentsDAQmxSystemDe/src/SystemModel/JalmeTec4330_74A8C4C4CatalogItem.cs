/*
 * Declares the catalog entry for an SC Express PXIe strain bridge input module with eight analog
 * input channels. The class attributes make the entry exportable, attach license metadata, and
 * enable hardware detection against one identifier. Build does the work: it gets a module helper
 * from the builder and creates the root process. It then writes channel and discovery values onto
 * that process, and finally attaches the PXIe module connector and a single accessory slot.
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
    /// Catalog entry for the JalmeTec4330 strain card. The class is found through its export
    /// attribute, so it is never referenced by name; the hardware identifier's last value must
    /// match what detection reports or a detected card won't map to this entry.
    /// </summary>
    [ExportItemToCatalog(typeof(JalmeTec4330_74A8C4C4CatalogItem))]
    [PartMetadata("LicenseIdentifier", new []{"{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    [WithHardwareIdentifierMetadata(1, 4243, 1957217476)]
    [WithHardwareDetectionMetadata(HardwareDetection.Enabled)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem), 1, 0)]
    public class JalmeTec4330_74A8C4C4CatalogItem : ICatalogItemExport<SCExpressPXIeModuleKind>
    {
        // The same local name is written again as a literal in the CreateRoot call below rather
        // than read from this field, so renaming one string leaves the other unchanged.
        public static readonly XName Name = XName.Get("JalmeTec4330_74A8C4C4", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        public void Build(ICatalogItemBuilder builder)
        {
            IModuleHighLevelHelper moduleHighLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Every later SetValue and helper call targets the process returned here, so the root
            // must be created first; the kind name passed matches the interface's type argument.
            IProcess rootProcess = moduleHighLevelHelper.CreateRoot(SCExpressPXIeModuleKind.Name, NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.PXIStrainBridgeInputModule, "JalmeTec4330_74A8C4C4", null, 1);
            builder.SetValue(rootProcess,SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]{"NationalInstruments.InstrumentFramework.AnalogInput"});
            builder.SetValue(rootProcess,DAQmxSymbols.AIChannels, new []{"ai0","ai1","ai2","ai3","ai4","ai5","ai6","ai7"});
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(rootProcess,DiscoverySymbols.SupportedSelfTestModes, 1);
            // Only self-calibration is switched off; reset and self-test are both given the value
            // 1 above.
            builder.SetValue(rootProcess,DiscoverySymbols.SupportsSelfCalibration, false);
            moduleHighLevelHelper.AddModuleConnector(rootProcess,new SlotConnectorInfo("PXIe", XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")));
            // Slot index 0 accepts the 8-channel bridge accessory plus the generic unknown and
            // unsupported SC Express entries, and its label comes from the localized resources.
            moduleHighLevelHelper.AddAccessorySlot(rootProcess,"Connector0",0,new []{"PXIe SC 8-chan bridge","Unknown SC Express","Unsupported SC Express"},NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources.LocalizedStrings.Connector0);
        }
    }
}
