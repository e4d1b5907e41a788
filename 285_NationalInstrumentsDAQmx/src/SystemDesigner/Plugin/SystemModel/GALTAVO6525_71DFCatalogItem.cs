/*
 * Registers a catalog entry for a USB digital I/O device in the system model and fills it in when
 * the catalog calls Build. The class attributes carry the export, detection, hardware identifier
 * and license metadata. Build gets a device helper and creates the root hardware item. It then
 * writes counter, digital line, port and power-up values plus reset, self-test and calibration
 * capabilities onto that item, and finally attaches an upstream USB connector. Every SetValue call
 * and the final AddConnector call target the item returned by CreateRoot, so the root must exist
 * before anything else is set.
 */
#region Using Directives

using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

#endregion Using Directives

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// The export attribute names this same class by typeof. A copy made for another device must
    /// change the type here along with the class name.
    /// </summary>
    [ExportItemToCatalog(typeof(GALTAVO6525_71DFCatalogItem))]
    [WithHardwareDetectionMetadata(default(HardwareDetection))]
    [WithHardwareIdentifierMetadata(2, 14627, 29151)]
    [PartMetadata("LicenseIdentifier", new string[]{"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"})]
    public class GALTAVO6525_71DFCatalogItem : ICatalogItemExport<DigitalIOUSBDeviceKind>
    {
        // Qualified catalog name for this entry. The local part is the same device string passed
        // to CreateRoot in Build, and it sits in the plugin's parsable namespace.
        public static readonly XName Name = XName.Get("GALTAVO6525_71DF", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Builds the part of a SystemModel catalog regarding GALTAVO6525_71DF.
        /// </summary>
        /// <param name="builder">Builder API which contains all catalog information that needs to be built.</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The device helper is fetched once and reused at the end of Build to attach the
            // connector, so the root and its connector go through the same helper.
            var deviceHighLevelHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
            // CreateRoot returns the item that every later call writes to. Its kind is
            // DigitalIOUSBDeviceKind, matching the generic argument of ICatalogItemExport on the
            // class.
            var hardwareItem = deviceHighLevelHelper.CreateRoot(
                                DigitalIOUSBDeviceKind.Name,
                                LocalizedStrings.DigitalIODevice,
                                "GALTAVO6525_71DF");

            // Add symbols specific to the target
            builder.SetValue(hardwareItem, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[] { "NationalInstruments.InstrumentFramework.CounterInput",
                                                                                                   "NationalInstruments.InstrumentFramework.DigitalInput",
                                                                                                   "NationalInstruments.InstrumentFramework.DigitalOutput",
                                                                                                });
            // Only a counter input list is set. No analog channel lists and no counter output list
            // are written for this device.
            builder.SetValue(hardwareItem, DAQmxSymbols.CIChannels, new[] { "ctr0" });
            // Digital input uses port1 only, with eight names in port/line form from line0 to
            // line7.
            builder.SetValue(hardwareItem, DAQmxSymbols.DILines, new[] { "port1/line0",
                                                                         "port1/line1",
                                                                         "port1/line2",
                                                                         "port1/line3",
                                                                         "port1/line4",
                                                                         "port1/line5",
                                                                         "port1/line6",
                                                                         "port1/line7"});

            // The port list must name each port that appears in DILines above, which here is just
            // port1.
            builder.SetValue(hardwareItem, DAQmxSymbols.DIPorts, new[] { "port1" });

            // Digital output uses port0, so input and output sit on separate ports. In the
            // multifunction entries, by contrast, both directions share all three ports.
            builder.SetValue(hardwareItem, DAQmxSymbols.DOLines, new[] { "port0/line0",
                                                                         "port0/line1",
                                                                         "port0/line2",
                                                                         "port0/line3",
                                                                         "port0/line4",
                                                                         "port0/line5",
                                                                         "port0/line6",
                                                                         "port0/line7"});

            // The single output port matches the prefix of every DOLines entry above.
            builder.SetValue(hardwareItem, DAQmxSymbols.DOPorts, new[] { "port0" });

            // Power-up states are declared only for the eight output lines on port0; the port1
            // input lines get none.
            builder.SetValue(hardwareItem, DAQmxSymbols.DigitalPowerUpStateLines, new[]{"port0/line0",
                                                                                        "port0/line1",
                                                                                        "port0/line2",
                                                                                        "port0/line3",
                                                                                        "port0/line4",
                                                                                        "port0/line5",
                                                                                        "port0/line6",
                                                                                        "port0/line7"});

            // Eight Low states, one for each entry of DigitalPowerUpStateLines and in the same
            // order. Adding or removing a line above means changing this array's length with it,
            // so the positions keep lining up.
            builder.SetValue(hardwareItem, DAQmxSymbols.DigitalPowerUpStates, new[] {   DigitalPowerUpStatesEnum.Low,
                                                                                        DigitalPowerUpStatesEnum.Low,
                                                                                        DigitalPowerUpStatesEnum.Low,
                                                                                        DigitalPowerUpStatesEnum.Low,
                                                                                        DigitalPowerUpStatesEnum.Low,
                                                                                        DigitalPowerUpStatesEnum.Low,
                                                                                        DigitalPowerUpStatesEnum.Low,
                                                                                        DigitalPowerUpStatesEnum.Low});

            // Marks the power-up line and state values above as supported for this device.
            builder.SetValue(hardwareItem, DAQmxSymbols.IsDigitalPowerUpStateSupported, true);
            // Enum flags combined with bitwise OR, so two reset modes are offered: no reset and
            // hardware reset.
            builder.SetValue(hardwareItem, DiscoverySymbols.SupportedResetModes, DeviceResetModes.NoReset | DeviceResetModes.HardwareReset);
            // The same flag pattern offers either no self-test or the enhanced test.
            builder.SetValue(hardwareItem, DiscoverySymbols.SupportedSelfTestModes, DeviceSelfTestModes.NoTest | DeviceSelfTestModes.EnhancedTest);
            // Self-calibration is reported as unsupported, whereas both multifunction entries set
            // this to true.
            builder.SetValue(hardwareItem, DiscoverySymbols.SupportsSelfCalibration, false);           
            
            // Add an interface connector
            var connectorHighLevelHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
            // The connector instance is built from the USB connector catalog item's name and
            // display name, and is given the instance name USB.
            var interfaceConnector = connectorHighLevelHelper.CreateInstance(UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, "USB");
            // The direction is set on the connector instance itself, before AddConnector below
            // attaches it to the root item.
            connectorHighLevelHelper.SetConnectorDirection(interfaceConnector, ConnectorDirection.Upstream);
            // Add the interface connector to module
            deviceHighLevelHelper.AddConnector(hardwareItem, interfaceConnector);
        }
    }
}
