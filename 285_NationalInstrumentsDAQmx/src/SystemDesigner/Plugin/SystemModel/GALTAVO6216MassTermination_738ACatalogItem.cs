/*
 * Builds the catalog entry for a USB multifunction I/O device of kind MSeriesUSBDeviceKind,
 * identified by 0x738A. Attributes export the class, set hardware detection off, and add
 * identifier and license metadata. Build obtains the device helper, creates the root process, and
 * then sets the soft front panels, analog, counter and digital lists, power-up states and
 * discovery values on that root with builder.SetValue. Last it creates a left-facing USB
 * connector, adds it to the root, and registers a single accessory slot by casting the device
 * helper to the accessory interface. The root must come first, because every later call takes it
 * as the target.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SystemModel;

using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The catalog export points at this class with public access. 0x738A, the last argument of
    /// WithHardwareIdentifierMetadata, also ends the class name, the CreateRoot label and Name;
    /// keep all four consistent when editing. The license identifiers are the same two used by the
    /// 6212 entry.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6216MassTermination_738ACatalogItem), AccessModifier = CatalogAccessModifier.Public)]
    [WithHardwareDetectionMetadata(HardwareDetection.Off)]
    [WithHardwareIdentifierMetadata(2, 0x3923, 0x738A)]
    [PartMetadata("LicenseIdentifier", new[] { "{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
    public class GALTAVO6216MassTermination_738ACatalogItem : ICatalogItemExport<MSeriesUSBDeviceKind>
    {
        // No return value: the result exists only in what the builder and helpers record. The
        // steps must follow the order create root, set values, add connectors, because each step
        // takes the root that CreateRoot returned.
        public void Build(ICatalogItemBuilder builder)
        {
            // This helper creates the root here and attaches the USB connector later, and after a
            // cast at the end it also adds the accessory slot.
            var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // The label "GALTAVO6216MassTermination_738A" is identical to the local part of Name
            // below; a rename has to change both. The kind comes from MSeriesUSBDeviceKind.Name
            // and the caption from LocalizedStrings.
            IProcess device = deviceHelper.CreateRoot(MSeriesUSBDeviceKind.Name, LocalizedStrings.MultifunctionIODevice, "GALTAVO6216MassTermination_738A");

            // One array value holding fully qualified soft front panel names; it describes panels,
            // not physical channels.
            builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, 
                                                           new [] 
                                                           { 
                                                               "NationalInstruments.InstrumentFramework.AnalogInput", 
                                                               "NationalInstruments.InstrumentFramework.AnalogOutput", 
                                                               "NationalInstruments.InstrumentFramework.CounterInput", 
                                                               "NationalInstruments.InstrumentFramework.CounterInput",
                                                               "NationalInstruments.InstrumentFramework.CounterOutput",
                                                               "NationalInstruments.InstrumentFramework.DigitalInput",
                                                               "NationalInstruments.InstrumentFramework.DigitalOutput"
                                                           });
            
            // ai0 to ai15 as sixteen strings in string order, with ai10 to ai15 placed between ai1
            // and ai2. Inserting a name by numeric position would not match this order.
            builder.SetValue(device, DAQmxSymbols.AIChannels, 
                                     new [] {
                                                      "ai0",
                                                      "ai1",
                                                      "ai10",
                                                      "ai11",
                                                      "ai12",
                                                      "ai13",
                                                      "ai14",
                                                      "ai15",
                                                      "ai2",
                                                      "ai3",
                                                      "ai4",
                                                      "ai5",
                                                      "ai6",
                                                      "ai7",
                                                      "ai8",
                                                      "ai9"});

            // Fourteen names of the form "_A_vs_B", sorted as strings, stored as internal analog
            // input channels separate from AIChannels.
            builder.SetValue(device, DAQmxSymbols.AIInternalChannels, 
                                     new [] {
                                                      "_ai0_vs_calSrcHi",
                                                      "_ai8_vs_calSrcHi",
                                                      "_aignd_vs_aignd",
                                                      "_aignd_vs_aisense",
                                                      "_aignd_vs_calSrcHi",
                                                      "_ao0_vs_aognd",
                                                      "_ao1_vs_aognd",
                                                      "_boardTempSensor_vs_aignd",
                                                      "_calSrcHi_vs_aignd",
                                                      "_calSrcHi_vs_calSrcHi",
                                                      "_calSrcLo_vs_aignd",
                                                      "_calSrcMid_vs_aignd",
                                                      "_calref_vs_aignd",
                                                      "_calref_vs_calSrcHi"});
            
            // Two analog outputs, ao0 and ao1.
            builder.SetValue(device, DAQmxSymbols.AOChannels, 
                                     new [] {
                                                      "ao0",
                                                      "ao1"});
            
            // The counter names here, ctr0 and ctr1, are also listed for counter output below.
            builder.SetValue(device, DAQmxSymbols.CIChannels, 
                                     new [] {
                                                      "ctr0",
                                                      "ctr1"});
            
            // Both counters from the input list plus freqout, which has no matching input entry.
            builder.SetValue(device, DAQmxSymbols.COChannels, 
                                     new [] {
                                                      "ctr0",
                                                      "ctr1",
                                                      "freqout"});
            
            // Three ports times eight lines gives these 24 "portN/lineM" names. The three port
            // prefixes match the DIPorts list set next.
            builder.SetValue(device, DAQmxSymbols.DILines, 
                                     new [] {
                                                      "port0/line0",
                                                      "port0/line1",
                                                      "port0/line2",
                                                      "port0/line3",
                                                      "port0/line4",
                                                      "port0/line5",
                                                      "port0/line6",
                                                      "port0/line7",
                                                      "port1/line0",
                                                      "port1/line1",
                                                      "port1/line2",
                                                      "port1/line3",
                                                      "port1/line4",
                                                      "port1/line5",
                                                      "port1/line6",
                                                      "port1/line7",
                                                      "port2/line0",
                                                      "port2/line1",
                                                      "port2/line2",
                                                      "port2/line3",
                                                      "port2/line4",
                                                      "port2/line5",
                                                      "port2/line6",
                                                      "port2/line7"});
            
            // The same three ports as in the line names above, listed at port level.
            builder.SetValue(device, DAQmxSymbols.DIPorts, 
                                     new [] {
                                                      "port0",
                                                      "port1",
                                                      "port2"});
            
            // An exact repeat of the 24 input line names, so each line is registered for both
            // directions.
            builder.SetValue(device, DAQmxSymbols.DOLines, 
                                     new [] {
                                                      "port0/line0",
                                                      "port0/line1",
                                                      "port0/line2",
                                                      "port0/line3",
                                                      "port0/line4",
                                                      "port0/line5",
                                                      "port0/line6",
                                                      "port0/line7",
                                                      "port1/line0",
                                                      "port1/line1",
                                                      "port1/line2",
                                                      "port1/line3",
                                                      "port1/line4",
                                                      "port1/line5",
                                                      "port1/line6",
                                                      "port1/line7",
                                                      "port2/line0",
                                                      "port2/line1",
                                                      "port2/line2",
                                                      "port2/line3",
                                                      "port2/line4",
                                                      "port2/line5",
                                                      "port2/line6",
                                                      "port2/line7"});
            
            // The output port list uses the same three names as the input port list.
            builder.SetValue(device, DAQmxSymbols.DOPorts, 
                                     new [] {
                                                      "port0",
                                                      "port1",
                                                      "port2"});
            
            // A further copy of the 24 line names, used with the power-up states that come next.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStateLines, 
                                     new [] {
                                                      "port0/line0",
                                                      "port0/line1",
                                                      "port0/line2",
                                                      "port0/line3",
                                                      "port0/line4",
                                                      "port0/line5",
                                                      "port0/line6",
                                                      "port0/line7",
                                                      "port1/line0",
                                                      "port1/line1",
                                                      "port1/line2",
                                                      "port1/line3",
                                                      "port1/line4",
                                                      "port1/line5",
                                                      "port1/line6",
                                                      "port1/line7",
                                                      "port2/line0",
                                                      "port2/line1",
                                                      "port2/line2",
                                                      "port2/line3",
                                                      "port2/line4",
                                                      "port2/line5",
                                                      "port2/line6",
                                                      "port2/line7"});
            
            // All 24 values are Tristate, the same count as the line names just above. Editing one
            // array without the other leaves the two with different lengths.
            builder.SetValue(device, DAQmxSymbols.DigitalPowerUpStates, 
                                     new [] {
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate,
                                                      DigitalPowerUpStatesEnum.Tristate});
            
            // Enables power-up state support for use with the two arrays above.
            builder.SetValue(device, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Both mode values are the single integer 1 rather than a list.
            builder.SetValue(device, DiscoverySymbols.SupportedResetModes, 1);
            builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, 1);
            // True here, whereas the module entries pass false.
            builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, true);

            // A separate connector helper is taken from the builder just for building the USB
            // connector.
            var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector type is given as an expanded XName string, with the namespace inside
            // braces and UsbConnector as the local name. The display name comes from
            // UsbConnectorCatalogItem, and the label is "USB".
            IProcess usbconnector = connectorHelper.CreateInstance("{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
            // Set to Left before AddConnector, so the connector is already configured when it is
            // attached.
            connectorHelper.SetConnectorDirection(usbconnector, ConnectorDirection.Left);

            // Only this call links the USB connector to the device root.
            deviceHelper.AddConnector(device, usbconnector);

            // The cast is checked at run time. If the helper does not implement
            // IAccessoryConnectorHighLevelHelper, it throws InvalidCastException after everything
            // above has been applied, and the Connector0 slot with its five 68-pin accessory names
            // and localized caption is never added.
            var accessoryConnectorHelper = (IAccessoryConnectorHighLevelHelper)deviceHelper;

            // add Connector0 accessory slot
            accessoryConnectorHelper.AddAccessorySlot(device, "Connector0", 0, new[]
            {
                "68-Pin TB", "68-Pin SC", "Base 68-Pin BNC", "Extended 68-Pin BNC", "68-Pin MIO16"
            }, LocalizedStrings.Connector0);
        }
        
        // A static readonly field, created once for the type. Its local name must stay equal to
        // the CreateRoot label, and it shares its namespace with the other entries, so local names
        // must differ between entries.
        public static readonly XName Name = XName.Get("GALTAVO6216MassTermination_738A", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
    }
}
