using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel
{
	/// <summary>
	/// Represents the catalog item which models the FieldDAQ voltage input device.
	/// </summary>
	[ExportItemToCatalog(typeof(NIFD11605_7A32CatalogItem), AccessModifier = CatalogAccessModifier.Public)]
	[PartMetadata("LicenseIdentifier", new[] { "{D040593E-F184-4AE5-9FEF-C98560B096D8}", "{CD798038-1278-4673-8EB9-C9AF2BC8807B}" })]
	[WithHardwareIdentifierMetadata(6, 14627, 31282)]
	[WithHardwareDetectionMetadata(HardwareDetection.MonitorConnections)]
	public class NIFD11605_7A32CatalogItem : ICatalogItemExport<FieldDAQDeviceKind>
	{
		/// <summary>
		/// Defines the public qualified name for this item.
		/// </summary>
		public static readonly XName Name = XName.Get("NIFD11605_7A32", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName);

		/// <summary>
		/// Implements the CatalogItem.Build method to model this item.
		/// </summary>
		/// <param name="builder">The builder to use when adding subprocesses.</param>
		public void Build(ICatalogItemBuilder builder)
		{
			// The chassis helper is what supplies AddSlot below; the bank item uses the module
			// helper instead.
			var highLevelHelper = builder.GetHighLevelHelper<IChassisHighLevelHelper>();

			// Slots and banks are attached under this root, so it must exist before any AddSlot or
			// AddSubprocess call.
			var deviceRoot = highLevelHelper.CreateRoot(FieldDAQDeviceKind.Name, LocalizedStrings.FieldDAQVoltageInputDevice, Name.LocalName);

			//Configure supported device configuration and self test.
			var supportedDeviceServices = 1;
			// The same value is used for both reset and self-test modes; change them separately if
			// they ever differ.
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportedResetModes, supportedDeviceServices);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportedSelfTestModes, supportedDeviceServices);
			builder.SetValue(deviceRoot, DiscoverySymbols.SupportsSelfCalibration, false);

			//Configure network interface
			var networkInterface = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>()
				.AddNetworkInterface(deviceRoot, null, ConnectorDirection.Out);
			// The network interface is modelled as output-only and its settings cannot be edited
			// from the designer.
			builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);

			//Add the first slot.
			List<SlotConnectorInfo> outConnectorList = new List<SlotConnectorInfo>();
			// This connector type must match the one the bank item declares with
			// AddModuleConnector, or the bank cannot fit this slot.
			outConnectorList.Add(new SlotConnectorInfo("Slot1Connector", "{" + DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName + "}CompactDAQDefinition"));
			// The name "Slot1" is looked up again by First below; renaming it here alone makes
			// First throw InvalidOperationException.
			highLevelHelper.AddSlot(deviceRoot, "Slot1", 1, outConnectorList);

			//This creates the bank to be inserted into the slot.
			var module1 = (IProcess)builder.InstantiateCatalogItem(XName.Get("NIFD11605_7A33", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), null);

			//This inserts the backing model into this empty slot.
			var slot1 = deviceRoot.Subprocesses.First(p => p.Name == "Slot1");
			// The bank goes into the slot found above; both slots get their own separate instance
			// of the same bank item.
			builder.AddSubprocess(slot1, module1);

			//Additional properties.
			builder.SetValue(module1, Symbols.AliasName, LocalizedStrings.FieldDAQVoltageInputDevice);
			// The bank is fixed to its slot so the designer will not move it.
			builder.SetValue(module1, Symbols.Immovable, true); //We can't move a bank within the chassis.

			//Add the second slot.
			List<SlotConnectorInfo> outConnectorList2 = new List<SlotConnectorInfo>();
			// This needs the same connector type as the first slot so the same bank item can fill
			// it.
			outConnectorList2.Add(new SlotConnectorInfo("Slot2Connector", "{" + DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName + "}CompactDAQDefinition"));
			// "Slot2" must match the lookup below, and its index 2 follows Slot1's index 1.
			highLevelHelper.AddSlot(deviceRoot, "Slot2", 2, outConnectorList2);

			//This creates the bank to be inserted into the slot.
			var module2 = (IProcess)builder.InstantiateCatalogItem(XName.Get("NIFD11605_7A33", DAQmxSystemDesignerPluginSystemModelNamespaceSchema.ParsableNamespaceName), null);

			//This inserts the backing model into this empty slot.
			var slot2 = deviceRoot.Subprocesses.First(p => p.Name == "Slot2");
			// This is a second bank instance, not the one in Slot1.
			builder.AddSubprocess(slot2, module2);

			//Additional properties.
			builder.SetValue(module2, Symbols.AliasName, LocalizedStrings.FieldDAQVoltageInputDevice);
			// This bank is also fixed to its slot.
			builder.SetValue(module2, Symbols.Immovable, true); //We can't move a bank within the chassis.
		}
	}
}
