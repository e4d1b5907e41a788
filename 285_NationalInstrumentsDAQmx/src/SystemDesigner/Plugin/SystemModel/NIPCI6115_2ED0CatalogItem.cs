/*
 * Defines one device entry for the system designer's catalog: the class attributes export it
 * publicly, mark it as never detected from hardware, and attach a hardware identifier and two
 * license identifiers. The catalog then calls Build, which runs straight through with no branches.
 * It gets the module helper from the builder and creates a one-slot root module of
 * SSeriesPCIModuleKind under the same local name that the static Name field uses. It then writes
 * channel, port, reset, self-test and self-calibration properties onto that root and ends by
 * adding one accessory slot. Every later call targets the root module, so it must be created
 * first.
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
	#region NIPCI6115_2ED0CatalogItem
    /// <summary>
    /// Catalog Item for NIPCI6115_2ED0.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6115_2ED0CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    
    
    
	[WithHardwareDetectionMetadata(HardwareDetection.Never)]


    
    
    

    
    
    
    
    
    

    
    
    
    
    
    

    
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x2ed0)]
    
    
    // Licensing
    
        [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI6115_2ED0CatalogItem : ICatalogItemExport<SSeriesPCIModuleKind>
    {
        // The name of this element is "NIPCI6115_2ED0" in the namespace specified below.
        /// <summary>
        /// Name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6115_2ED0", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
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
            IProcess rootModule = moduleHelper.CreateRoot(SSeriesPCIModuleKind.Name, LocalizedStrings.MultifunctionIODevice, "NIPCI6115_2ED0", /* hardwareID */ null, numberOfSlotsTaken: 1);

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
		     // Adds a single accessory connector, Connector0 at index 0, to the root module. It
		     // accepts the five listed 68-pin accessory names and shows the localized Connector0
		     // label. The explicit cast above throws InvalidCastException if the object from
		     // GetHighLevelHelper does not also implement IAccessoryConnectorHighLevelHelper. The
		     // IPropertyValueSetter casts on builder fail the same way if builder lacks that
		     // interface. The accessory names are passed as plain strings, so any change to their
		     // spelling changes the exact values handed to the slot.
		     accessoryHelper.AddAccessorySlot(rootModule, "Connector0", 0, new[] {"68-Pin TB","68-Pin SC","Base 68-Pin BNC","Extended 68-Pin BNC","68-Pin MIO16"}, LocalizedStrings.Connector0);
        }
    }
    #endregion // NIPCI6115_2ED0CatalogItem
}
