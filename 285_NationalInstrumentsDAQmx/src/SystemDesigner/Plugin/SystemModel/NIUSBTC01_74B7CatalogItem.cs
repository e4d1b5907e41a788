/*
 * Exports a catalog item for a device that is detected from the driver and has no module or
 * accessory metadata. Build creates the device root through the device helper, then sets an
 * analog-input front panel, one ai channel, one internal channel and the discovery values. Finally
 * it builds a USB connector instance through the connector helper, sets its direction and attaches
 * it to the root. The connector must be configured before AddConnector links it to the process.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
   /// <summary>
   /// This item lists two license identifiers, and its hardware identifier has a different first
   /// and second part from the module and accessory items. It carries no module or accessory
   /// metadata.
   /// </summary>
   [PartMetadata("LicenseIdentifier", new string[2] {"{9C23D3B6-4526-4651-9815-13ED5BB616EB}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}"}), ExportItemToCatalog(typeof (NIUSBTC01_74B7CatalogItem), AccessModifier = CatalogAccessModifier.Shared), WithHardwareIdentifierMetadata(2, 14627, 29879), WithHardwareDetectionMetadata(HardwareDetection.DetectedFromDriver)]
   public class NIUSBTC01_74B7CatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>, ICatalogItemExport
   {
      // The local part of this name is the same string that Build passes to the device helper's
      // CreateRoot.
      public static readonly XName Name = XName.Get("NIUSBTC01_74B7", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");

      public void Build(ICatalogItemBuilder builder)
      {
         // The device helper is kept in a variable because it is needed twice, once to create the
         // root and once to attach the connector.
         IDeviceHighLevelHelper deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
         IProcess process = deviceHelper.CreateRoot(LowCostUSBDeviceKind.Name, LocalizedStrings.TemperatureInputDevice, "NIUSBTC01_74B7");
         builder.SetValue<IEnumerable<string>>((ISystemModelContent) process, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new string[1]
         {
            "NationalInstruments.InstrumentFramework.AnalogInput"
         });
         // The device exposes a single user channel, ai0.
         builder.SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AIChannels, new string[1]
         {
            "ai0"
         });
         // The _cjtemp channel is stored under AIInternalChannels, separate from AIChannels, so it
         // is not part of the ai channel list.
         builder.SetValue<IReadOnlyList<string>>((ISystemModelContent) process, DAQmxSymbols.AIInternalChannels, new string[1]
         {
            "_cjtemp"
         });
         // Reset mode is 0 while self-test mode is 1, a mix that no other item in this set uses.
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedResetModes, 0);
         builder.SetValue<int>((ISystemModelContent) process, DiscoverySymbols.SupportedSelfTestModes, 1);
         builder.SetValue<bool>((ISystemModelContent) process, DiscoverySymbols.SupportsSelfCalibration, false);
         // A second helper, for connectors, creates the USB connector as a separate instance
         // rather than through the device root.
         IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
         // The device exposes its USB connector as upstream, toward its host.
         IProcess connector = connectorHelper.CreateInstance((XName) "{http://www.ni.com/SystemDesigner/Common/SystemModel}UsbConnector", UsbConnectorCatalogItem.DisplayName, "USB");
         // The direction is set while the connector is still unattached, before AddConnector links
         // it.
         connectorHelper.SetConnectorDirection(connector, ConnectorDirection.Upstream);
         // Attaching the connector to the root makes it part of this device's model.
         deviceHelper.AddConnector(process, connector);
      }
   }
}
