using System.Xml.Linq;

using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Serial.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
	/// <summary>
	/// Contains common code used by the serial hardware catalog items.
	/// </summary>
	internal static class SerialCatalogBuilderUtilities
	{
		/// <summary>
		/// Builds the catalog contents for a PCI module with serial ports attached.
		/// </summary>
		/// <param name="builder">The builder interface to use to assemble the catalog model components.</param>
		/// <param name="catalogItemName">The name of the catalog item.</param>
		/// <param name="modelName">The model name. This should be the product name or other identifying name (e.g. PCIe-8431/2).</param>
		/// <param name="serialPortCount">The number of serial ports to create on this module.</param>
		public static void BuildPciModule(
			ICatalogItemBuilder builder,
			string catalogItemName,
			string modelName,
			int serialPortCount)
		{
			// The module helper is fetched from the builder for each call rather than being
			// stored.
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// Create the root process first
			IProcess rootProcess = highLevelHelper.CreateRoot(
				PciSerialModuleKind.Name,
				LocalizedStrings.DesktopSerialDevice,
				catalogItemName,
				null);

			// Desktop modules sit in a desktop slot connector, so no slot name or definition is
			// taken as a parameter.
			highLevelHelper.AddModuleConnector(rootProcess, new DesktopSlotConnectorInfo());
			BuildSerialHardware(builder, rootProcess, modelName, serialPortCount);
		}

		/// <summary>
		/// Builds the catalog contents for a PXI module with serial ports attached.
		/// </summary>
		/// <param name="builder">The builder interface to use to assemble the catalog model components.</param>
		/// <param name="catalogItemName">The name of the catalog item.</param>
		/// <param name="modelName">The model name. This should be the product name or other identifying name (e.g. PCIe-8431/2).</param>
		/// <param name="serialPortCount">The number of serial ports to create on this module.</param>
		public static void BuildPxiModule(
			ICatalogItemBuilder builder,
			string catalogItemName,
			string modelName,
			string slotConnectorName,
			XName slotConnectorDefinitionName,
			int serialPortCount)
		{
			IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();

			// Create the root process first
			IProcess rootProcess = highLevelHelper.CreateRoot(
				PxiSerialModuleKind.Name,
				LocalizedStrings.PxiSerialModule,
				catalogItemName,
				null);

			// The connector has to be attached to the root process before the port processes are
			// added beneath it.
			highLevelHelper.AddModuleConnector(
				rootProcess,
				new SlotConnectorInfo(slotConnectorName, slotConnectorDefinitionName));
			// All three entry points end in the same hardware build step, so port layout stays
			// identical across PCI, PXI and USB.
			BuildSerialHardware(builder, rootProcess, modelName, serialPortCount);
		}

		/// <summary>
		/// Builds the catalog contents for a USB serial module.
		/// </summary>
		/// <param name="builder">The builder interface to use to assemble the catalog model components.</param>
		/// <param name="catalogItemName">The name of the catalog item.</param>
		/// <param name="modelName">The model name. This should be the product name or other identifying name (e.g. PCIe-8431/2).</param>
		/// <param name="serialPortCount">The number of serial ports to create on this module.</param>
		public static void BuildUsbDevice(
			ICatalogItemBuilder builder,
			string catalogItemName,
			string modelName,
			int serialPortCount)
		{
			// Create the root process first
			IProcess rootProcess = builder.BuildUsbDevice(
				UsbSerialDeviceKind.Name,
				LocalizedStrings.DesktopSerialDevice,
				catalogItemName);

			BuildSerialHardware(builder, rootProcess, modelName, serialPortCount);
		}

		/// <summary>
		/// The root process must already exist. A port count of zero or less sets only the model
		/// name and the read-only alias flag, with no serial connector.
		/// </summary>
		private static void BuildSerialHardware(
			ICatalogItemBuilder builder,
			IProcess rootProcess,
			string modelName,
			int serialPortCount)
		{
			// The hardware alias is marked read-only on every serial device this class builds.
			builder.SetValue(rootProcess, DiscoverySymbols.IsHardwareAliasReadOnly, true);
			builder.SetValue(rootProcess, Symbols.ModelName, modelName);

			if (serialPortCount > 0)
			{
				// The serial helper is requested only when at least one port will be created.
				ISerialInterfaceHighLevelHelper serialHelper = builder.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>();

				// We don't have the actual serial port connectors modeled as specific connector components
				// Model only has the port interface processes.
				// So for the port connector, we have to avoid providing an unnamed connector name here.
				serialHelper.CreateSerialConnectorIfNeeded(rootProcess, null, ConnectorDirection.InOut);

				// One interface process is added per port, all in the same direction as the shared
				// connector.
				for (int serialPortIndex = 0; serialPortIndex < serialPortCount; serialPortIndex++)
				{
					IProcess serialInterfaceProcess = serialHelper.AddSerialInterface(rootProcess, null, ConnectorDirection.InOut);

					// Slot numbers are one-based: index 0 is stored as slot 1, so a 4-port device
					// gets slots 1 to 4.
					builder.SetValue(serialInterfaceProcess, Symbols.SlotNumber, serialPortIndex + 1);
				}
			}
		}
	}
}
