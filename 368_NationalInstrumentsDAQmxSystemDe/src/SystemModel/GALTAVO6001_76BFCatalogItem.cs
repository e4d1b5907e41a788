/*
 * Publicly registers a USB multifunction DAQmx device and, in Build, describes its resources on a
 * root device process. These are the five supported soft front panels, channel names, digital
 * lines and ports, discovery capabilities and a female USB connector. Its Build body matches the
 * GALTAVO6001OEM_76C0 and GALTAVO6002_76C4 entries except for the Name it uses, so a change to the
 * shared layout may need repeating in each.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SoftFrontPanel.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
  /// Catalog definition of GALTAVO6001_76BF.
  [ExportItemToCatalog(typeof(GALTAVO6001_76BFCatalogItem), AccessModifier = CatalogAccessModifier.Public)]
  [PartMetadata(LicenseAttribute.LicenseIdentifierKey, LicenseAttribute.DAQmx)]
  [WithHardwareIdentifierMetadata(0x0002, 0x3923, 0x76BF)]
  [WithHardwareDetectionMetadata(HardwareDetection.OnCatalogLoad)]
  public class GALTAVO6001_76BFCatalogItem : ICatalogItemExport<LowCostUSBDeviceKind>
  {
    public static readonly XName Name = DAQmxSymbols.Namespace.GetName("GALTAVO6001_76BF");

    /// <summary>
    /// Builds the system model structure that represents the catalog item.
    /// </summary>
    public void Build(ICatalogItemBuilder builder)
    {
      IHardwareHighLevelHelper hardwareHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
      // Creates the root process of LowCostUSBDeviceKind, the same kind given as the generic
      // argument of ICatalogItemExport, with a localized type label and this item's local name.
      IProcess device = hardwareHelper.CreateRoot(LowCostUSBDeviceKind.Name,
                                                  Resources.LocalizedStrings.MultifunctionIODevice,
                                                  Name.LocalName, null);
      // Each panel listed here has matching resources set below: AnalogOutput pairs with
      // AOChannels, CounterInput with CIChannels, and the digital panels with the line and port
      // lists.
      builder.SetValue(device, SoftFrontPanelSymbols.SupportedSoftFrontPanels, new[]
      {
        DAQmxSymbols.AnalogInput,
        DAQmxSymbols.AnalogOutput,
        DAQmxSymbols.CounterInput,
        DAQmxSymbols.DigitalInput,
        DAQmxSymbols.DigitalOutput
      });
      builder.SetValue(device, DAQmxSymbols.AIChannels, new[] { "ai0", "ai1", "ai2", "ai3", "ai4", "ai5", "ai6", "ai7" });
      builder.SetValue(device, DAQmxSymbols.AOChannels, new[] { "ao0", "ao1" });
      builder.SetValue(device, DAQmxSymbols.CIChannels, new[] { "ctr0" });
      // Lines are named port/line, with eight on port0, four on port1 and one on port2, thirteen
      // in all; the port lists below name exactly those three prefixes.
      builder.SetValue(device, DAQmxSymbols.DILines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port2/line0" });
      builder.SetValue(device, DAQmxSymbols.DIPorts, new[] { "port0", "port1", "port2" });
      builder.SetValue(device, DAQmxSymbols.DOLines, new[] { "port0/line0", "port0/line1", "port0/line2", "port0/line3", "port0/line4", "port0/line5", "port0/line6", "port0/line7", "port1/line0", "port1/line1", "port1/line2", "port1/line3", "port2/line0" });
      builder.SetValue(device, DAQmxSymbols.DOPorts, new[] { "port0", "port1", "port2" });
      // Casting to int stores the mode as a plain integer; Device is the single mode advertised
      // for both reset and self-test.
      builder.SetValue(device, DiscoverySymbols.SupportedResetModes, (int)ResetModes.Device);
      builder.SetValue(device, DiscoverySymbols.SupportedSelfTestModes, (int)SelfTestModes.Device);
      builder.SetValue(device, DiscoverySymbols.SupportsSelfCalibration, false);

      // Create USB connector
      IConnectorHighLevelHelper connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
      IProcess usbConnector = connectorHelper.CreateInstance(UsbConnectorCatalogItem.Name,
                              UsbConnectorCatalogItem.DisplayName, "USB");
      // The connector is fully configured before AddConnector links it under the device.
      connectorHelper.SetConnectorDirection(usbConnector, ConnectorDirection.FemaleConnector);
      hardwareHelper.AddConnector(device, usbConnector);
    }
  }
}
