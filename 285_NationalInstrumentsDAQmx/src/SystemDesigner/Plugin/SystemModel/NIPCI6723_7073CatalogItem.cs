/*
 * Declares an analog-output catalog device. Unlike the two PCI entries above it in this document,
 * Build creates the root module with AOSeriesPCIModuleKind and the analog-output display name. It
 * sets no analog-input channels and leaves the AnalogInput soft front panel out of the supported
 * list. It sets 32 analog-output channel names, ao0 through ao31, listed in string order rather
 * than numeric order, so ao10 to ao19 come right after ao1. The counter, digital, reset, self-test
 * and calibration properties match the other PCI entries. Build ends by adding two accessory
 * connectors instead of one.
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
	#region NIPCI6723_7073CatalogItem
    /// <summary>
    /// Catalog Item for NIPCI6723_7073.
    /// </summary>
    [ExportItemToCatalog(typeof(NIPCI6723_7073CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    
    
    
	[WithHardwareDetectionMetadata(HardwareDetection.Never)]


    
    
    

    
    
    
    
    
    

    
    
    
    
    
    

    
    [WithHardwareIdentifierMetadata(1, 0x1093, 0x7073)]
    
    
	// Licensing
    
        [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class NIPCI6723_7073CatalogItem : ICatalogItemExport<AOSeriesPCIModuleKind>
    {
        // The name of this element is "NIPCI6723_7073" in the namespace specified below.
        /// <summary>
        /// Name.
        /// </summary>
        public static readonly XName Name = XName.Get("NIPCI6723_7073", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
        
        /// <summary>
        /// Build the Catalog Item.
        /// </summary>
        /// <param name="builder">The catalog item builder.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Get a helper interface for write access to the the system model.
            IModuleHighLevelHelper moduleHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

            // Create a root Module Intfc. Module kind is different for MXI & non-MXI targets, 
            // so AOSeriesPCIModuleKind defines that differences.
            IProcess rootModule = moduleHelper.CreateRoot(AOSeriesPCIModuleKind.Name, LocalizedStrings.AnalogOutputDevice, "NIPCI6723_7073", /* hardwareID */ null, numberOfSlotsTaken: 1);

            // Set properties for the Module Intfc.
            ((IPropertyValueSetter)builder).SetValue(rootModule, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[] {
                "NationalInstruments.InstrumentFramework.AnalogOutput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterInput",
                "NationalInstruments.InstrumentFramework.CounterOutput",
                "NationalInstruments.InstrumentFramework.DigitalInput",
                "NationalInstruments.InstrumentFramework.DigitalOutput",
            });
            ((IPropertyValueSetter)builder).SetValue(rootModule, DAQmxSymbols.AOChannels, new[] { "ao0","ao1","ao10","ao11","ao12","ao13","ao14","ao15","ao16","ao17","ao18","ao19","ao2","ao20","ao21","ao22","ao23","ao24","ao25","ao26","ao27","ao28","ao29","ao3","ao30","ao31","ao4","ao5","ao6","ao7","ao8","ao9" });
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
		     // Adds two accessory connectors in sequence: Connector0 at index 0, which accepts
		     // 68-Pin TB or Base 68-Pin BNC, then Connector1 at index 1, which accepts 68-Pin TB
		     // or 68-Pin Extended AI. Each connector has its own localized label. 68-Pin TB
		     // appears in both lists, so either connector can be given that accessory. The
		     // connector names and indexes pair up as Connector0 with 0 and Connector1 with 1.
		     // Both calls reuse the single accessoryHelper cast from moduleHelper. That cast
		     // throws InvalidCastException if the helper does not implement
		     // IAccessoryConnectorHighLevelHelper, and then neither connector is added.
		     accessoryHelper.AddAccessorySlot(rootModule, "Connector0", 0, new[] {"68-Pin TB","Base 68-Pin BNC"}, LocalizedStrings.Connector0);
            // Accessory Connector for 68-Pin Extended AI.

		     accessoryHelper.AddAccessorySlot(rootModule, "Connector1", 1, new[] {"68-Pin TB","68-Pin Extended AI"}, LocalizedStrings.Connector1);
        }
    }
    #endregion // NIPCI6723_7073CatalogItem
}
