/*
 * Describes one catalog device whose attributes publish it to the catalog, turn off hardware
 * detection for it, and attach a hardware identifier and two license identifiers. When the catalog
 * calls Build, it fills in the same property set as the NIPCI6115_2ED0 entry in this document:
 * four analog inputs, two analog outputs, two counter inputs, three counter outputs and eight
 * digital lines on port0 in each direction. Only the names and the hardware identifier value
 * differ from that entry. Build creates the root module first, because each property write and the
 * accessory slot take it as their target. The local name string given to CreateRoot is the same
 * one used by the static Name field.
 */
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





namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	#region NIPCI6120_2EF0CatalogItem
    /// <summary>
    /// Catalog Item for NIPCI6120_2EF0.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6120_2EF0CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    
    
    
	[WithHardwareDetectionMetadata(HardwareDetection.Never)]


    
    
    

    
    
    
    
    
    

    
    
    
    
    
    

    
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x2ef0)]
    
    
	// Licensing
    
        [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI6120_2EF0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        // The name of this element is "NIPCI6120_2EF0" in the namespace specified below.
        /// <summary>
        /// Name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6120_2EF0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Build the Catalog Item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Get a helper interface for write access to the the system model.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Create a root Module Intfc. Module kind is different for MXI & non-MXI targets, 
            // so SSeriesPCIModuleKind defines that differences.
            IProcess rootModule = moduleHelper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6120_2EF0", /* hardwareID */ null, numberOfSlotsTaken: 1);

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
            
            // Accessory Connector for 68-Pin TB.

            IAccessoryConnectorHighLevelHelper accessoryHelper = (IAccessoryConnectorHighLevelHelper)moduleHelper;
		     // Adds Connector0 at index 0 to the root module. It accepts the same five 68-pin
		     // accessory names as the NIPCI6115_2ED0 entry and is labelled with the localized
		     // Connector0 string. The accessory helper is not fetched from the builder. It is the
		     // module helper cast to IAccessoryConnectorHighLevelHelper, so the object returned by
		     // GetHighLevelHelper must implement both interfaces, or the cast throws
		     // InvalidCastException before the slot is added. The channel, port and accessory
		     // arrays are freshly allocated literals on each Build call, so no state is shared
		     // between calls or with the other catalog entries.
		     accessoryHelper.AddAccessorySlot(rootModule, "Connector0", 0, new[] {"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector0);
        }
    }
    #endregion // NIPCI6120_2EF0CatalogItem
}
