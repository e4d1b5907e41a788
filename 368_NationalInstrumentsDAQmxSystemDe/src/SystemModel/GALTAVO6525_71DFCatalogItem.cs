/*
 * Declares a catalog entry for a USB digital I/O device and, in Build, describes that device to
 * the system model. Build first creates the root device node through the device helper. It then
 * attaches property values to that node with builder.SetValue: front-panel types, counter, line
 * and port names, power-up states and discovery settings. It ends by creating a male USB connector
 * and adding it to the device. The class holds no state of its own, so each Build call works only
 * on the builder it receives, and the static Name gives the item's qualified XML name.
 */
#pragma warning disable 1591

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	using System.ComponentModel.Composition;
	using System.Xml.Linq;
	
	using NationalInstruments.SourceModel;
	using NationalInstruments.SoftFrontPanel.SystemModel;
	using NationalInstruments.SystemModel;
	
	using NationalInstruments.SystemManagement;

	using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;

	/// <summary>
	/// Provides an export for GALTAVO6525_71DF catalog item.
	/// </summary>
	[System.ComponentModel.Composition.PartMetadata("LicenseIdentifier", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}")]
	[ExportItemToCatalog(typeof(GALTAVO6525_71DFCatalogItem))]
	[WithHardwareIdentifierMetadata((ushort) 0x2, (ushort) 0x3923, (ushort) 0x71DF)]
	[WithHardwareDetectionMetadata(HardwareDetection.DetectableAndConnectable)]
	public class GALTAVO6525_71DFCatalogItem : ICatalogItemExport<DigitalIOUSBDeviceKind>
	{
		/// <summary>
		/// Defines the XName for GALTAVO6525_71DF catalog item.
		/// </summary>
		public static readonly XName Name = XName.Get("GALTAVO6525_71DF", "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel");
		
		/// <summary>
		/// Initializes an instance of the <see cref="GALTAVO6525_71DFCatalogItem"/> class.
		/// </summary>
		public GALTAVO6525_71DFCatalogItem() { }
		
		/// <summary>
		/// Builds the Catalog Item with the given <paramref name="builder"/>.
		/// </summary>
		/// <param name="builder">The builder to use.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The device helper is fetched once and reused at the end to attach the connector, so
			// the connector lands on the same root created here.
			var deviceHelper = builder.GetHighLevelHelper<IDeviceHighLevelHelper>();
			// CreateRoot returns the node that every later SetValue call targets; its third
			// argument repeats the local part of Name, and the last argument is passed as null.
			var device = deviceHelper.CreateRoot(DigitalIOUSBDeviceKind.Name, LocalizedStrings.DigitalIODevice, "GALTAVO6525_71DF", null);

			builder.SetValue(
			    device,
				SoftFrontPanelSymbols.SupportedSoftFrontPanels,
				new[]
				{
				    "NationalInstruments.InstrumentFramework.CounterInput",
				    "NationalInstruments.InstrumentFramework.DigitalInput",
				    "NationalInstruments.InstrumentFramework.DigitalOutput"
				});
			
			builder.SetValue(
				device,
				DAQmxSymbols.CIChannels,
				new []
				{
				    "ctr0"
				});
			
            // Input lines all sit on port1 and output lines on port0, so DILines matches DIPorts
            // and DOLines matches DOPorts; keep each line list in step with its port list when
            // editing.
            builder.SetValue(
				device,
				DAQmxSymbols.DILines,
				new []
				{
				    "port1/line0",
				    "port1/line1",
				    "port1/line2",
				    "port1/line3",
				    "port1/line4",
				    "port1/line5",
				    "port1/line6",
				    "port1/line7"
				});
	
			builder.SetValue(
				device,
				DAQmxSymbols.DIPorts,
				new []
				{
				    "port1"
				});
			
            builder.SetValue(
				device,
				DAQmxSymbols.DOLines,
				new []
				{
				    "port0/line0",
				    "port0/line1",
				    "port0/line2",
				    "port0/line3",
				    "port0/line4",
				    "port0/line5",
				    "port0/line6",
				    "port0/line7"
				});
	
			builder.SetValue(
				device,
				DAQmxSymbols.DOPorts,
				new []
				{
				    "port0"
				});
			
            // The power-up lines are the same eight port0 lines declared as outputs, and the
            // states array set next has one entry for each of them, eight and eight in the same
            // order.
            builder.SetValue(
				device,
				DAQmxSymbols.DigitalPowerUpStateLines,
				new []
				{
				    "port0/line0",
				    "port0/line1",
				    "port0/line2",
				    "port0/line3",
				    "port0/line4",
				    "port0/line5",
				    "port0/line6",
				    "port0/line7"
				});
	    
				// Every one of the eight port0 lines is given a Low power-up state.
				builder.SetValue(
				device,
				DAQmxSymbols.DigitalPowerUpStates,
				new []
				{
				    DigitalPowerUpStatesEnum.Low,
				    DigitalPowerUpStatesEnum.Low,
				    DigitalPowerUpStatesEnum.Low,
				    DigitalPowerUpStatesEnum.Low,
				    DigitalPowerUpStatesEnum.Low,
				    DigitalPowerUpStatesEnum.Low,
				    DigitalPowerUpStatesEnum.Low,
				    DigitalPowerUpStatesEnum.Low
				});
			
			// Marks power-up states as supported, to go with the two arrays set just above.
			builder.SetValue(
				device, 
				DAQmxSymbols.IsDigitalPowerUpStateSupported, 
				true);

			// Reset and self-test modes are stored as int casts of the enum values, not as the
			// enum types.
			builder.SetValue(
			    device, 
			    DiscoverySymbols.SupportedResetModes, 
			    (int)ResetModes.Normal);
			
			builder.SetValue(
			    device, 
			    DiscoverySymbols.SupportedSelfTestModes, 
			    (int)SelfTestModes.Normal);
			
			// Self-calibration is reported as unsupported for this device.
			builder.SetValue(
			    device, 
			    DiscoverySymbols.SupportsSelfCalibration, 
			    false);

			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();
			// The connector type is named by an XName in a shared system-model namespace, shown
			// with UsbConnectorCatalogItem.DisplayName and labeled "USB".
			var portConnector = connectorHelper.CreateInstance(XName.Get("UsbConnector", "http://www.ni.com/SystemDesigner/Common/SystemModel"), UsbConnectorCatalogItem.DisplayName, "USB");
			connectorHelper.SetConnectorDirection(portConnector, ConnectorDirection.Male);
			// Adding the connector is the last step, after all properties are set on the root.
			deviceHelper.AddConnector(device, portConnector);
		}
	}
}
#pragma warning restore 1591
