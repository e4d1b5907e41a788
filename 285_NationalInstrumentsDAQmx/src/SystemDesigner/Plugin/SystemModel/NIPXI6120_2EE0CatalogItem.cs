using System.ComponentModel.Composition;
using System.Xml.Linq;

using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SystemModel;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;


using NationalInstruments.SoftFrontPanel.SystemModel;


using NationalInstruments.Pxi.SystemModel;




namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	#region NIPXI6120_2EE0CatalogItem
    /// <summary>
    /// Catalog Item for NIPXI6120_2EE0.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPXI6120_2EE0CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    
    
    
	[WithHardwareDetectionMetadata(HardwareDetection.Never)]


    
    
    

    
    
    
    
    
    

    
    
    
    
    
    

    
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x2ee0)]
    
    
	// Licensing
    
        [PartMetadata("LicenseIdentifier", new string[]{"{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    
    // Is a PXI/XXX module
    [WithModuleMetadata(
        typeof(PxiHybridConnectorCatalogItem),
        1,
        0 // this is the platform format version used when the PXI ConfigCat was crated.
            )]
    public class NIPXI6120_2EE0CatalogItem : ICatalogItemExport<SSeriesPXIModuleKind>
    {
        // The name of this element is "NIPXI6120_2EE0" in the namespace specified below.
        /// <summary>
        /// Name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPXI6120_2EE0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Build the Catalog Item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Get a helper interface for write access to the the system model.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Create a root Module Intfc. Module kind is different for MXI & non-MXI targets, 
            // so SSeriesPXIModuleKind defines that differences.
            IProcess rootModule = moduleHelper.CreateRoot(SSeriesPXIModuleKind.Name, LocalizedStrings.PXIMultifunctionIOModule, "NIPXI6120_2EE0", /* hardwareID */ null, numberOfSlotsTaken: 1);

            // Set properties for the Module Intfc.
            ((IPropertyValueSetter)builder).SetValue(rootModule, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogInput",
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.AIChannels, new[] { "ai0","ai1","ai2","ai3" });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.AOChannels, new[] { "ao0","ao1" });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.CIChannels, new[] { "ctr0","ctr1" });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.COChannels, new[] { "ctr0","ctr1","freqout" });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.DILines, new[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7" });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.DIPorts, new[] { "port0" });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.DOLines, new[] { "port0/line0","port0/line1","port0/line2","port0/line3","port0/line4","port0/line5","port0/line6","port0/line7" });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.DOPorts, new[] { "port0" });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ClearSoftwareSettings);
            ((IPropertyValueSetter)builder).SetValue(rootModule, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestMode.Default);
            ((IPropertyValueSetter)builder).SetValue(rootModule, DiscoverySymbols.SupportsSelfCalibration, true);
            
            // Parent connector info on Main Chassis Connector.
            moduleHelper.AddModuleConnector(rootModule, new SlotConnectorInfo("PXI", (XName)"{http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel}PxiHybridConnector"));
            // Accessory Connector for 68-Pin TB.

            IAccessoryConnectorHighLevelHelper accessoryHelper = (IAccessoryConnectorHighLevelHelper)moduleHelper;
		     // This PXI module accepts the same five accessories as the PCI boards in this catalog
		     // plus two "TB Requires …" entries, so its list is longer than theirs. Those extra
		     // names must match the accessory names defined elsewhere exactly, because the list is
		     // compared as plain strings. The module connector is added before this accessory
		     // slot, so the module has its PXI hybrid chassis connector in place ahead of any
		     // accessory. Unlike the PCI entries, the
		     // licensing metadata lists only one identifier, the second of the two used by the PCI
		     // boards.
		     accessoryHelper.AddAccessorySlot(rootModule, "Connector0", 0, new[] {"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16","TB Requires PXI HD68","TB Requires SSeries PXI HD68 4AI/2AO"}, LocalizedStrings.Connector0);
        }
    }
    #endregion // NIPXI6120_2EE0CatalogItem
}
