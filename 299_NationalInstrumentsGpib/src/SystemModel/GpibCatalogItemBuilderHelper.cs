/*
 * Builds GPIB catalog items from hardware info. The constructor takes its names from an
 * IGpibHardwareInfo, and each subclass builds its item in BuildGpibItem. The static helpers give a
 * controller a downstream GPIB interface, create numbered downstream connectors, and mark a
 * process end-of-life by setting its operational state to DriverNotFound with an end-of-life
 * message.
 */
using NationalInstruments.Gpib.SystemManagement;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

using System.Collections.Generic;
using Diag = System.Diagnostics;
using System.Linq;

namespace NationalInstruments.Gpib.SystemModel
{
	internal abstract class GpibCatalogItemBuilderHelper
	{
		public string GpibCatalogItemName { get; }

		public string ProductFamilyName { get; }

		public string DisplayName { get; }

		protected GpibCatalogItemBuilderHelper(IGpibHardwareInfo hardwareInfo)
		{
			// The names are read once here, so later changes to the hardware info object are not
			// picked up.
			GpibCatalogItemName = hardwareInfo.ShortName;
			ProductFamilyName = hardwareInfo.ProductFamilyName;
			DisplayName = hardwareInfo.DisplayName;
		}

		public abstract IProcess BuildGpibItem(ICatalogItemBuilder builder, KindName kind);

		protected static void BuildGpibController(IProcess gpibController, ICatalogItemBuilder builder)
		{
			IGpibInterfaceHighLevelHelper gpibInterfaceHelper = builder
				.GetHighLevelHelper<IGpibInterfaceHighLevelHelper>();
			gpibInterfaceHelper.AddGpibInterface(gpibController,
				GpibInterfaceCatalogItem.DisplayName, ConnectorDirection.Downstream);
			// The controller and each connector get the same reset and self-test mode values.
			builder.SetValue(gpibController, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 3);
			builder.SetValue(gpibController, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);
		}

		/// <summary>
		/// This is an iterator, so no connector exists until the result is enumerated, and each new
		/// enumeration creates a fresh set. A count of zero yields an empty sequence.
		/// </summary>
		protected static IEnumerable<IProcess> CreateGpibAccessoryConnectors(ICatalogItemBuilder builder, uint connectorCount)
		{
			for (uint i = 0; i < connectorCount; i++)
			{
				// For example, a count of 2 gives the ids DisplayName_0 and DisplayName_1, so ids
				// stay unique only within a single call.
				string uniqueId = string.Concat(GpibConnectorCatalogItem.DisplayName, "_", i);
				yield return CreateGpibConnector(builder, uniqueId, ConnectorDirection.Downstream);
			}
		}

		private static IProcess CreateGpibConnector(ICatalogItemBuilder builder, string uniqueId, ConnectorDirection direction)
		{
			var connectorHelper = builder.GetHighLevelHelper<IConnectorHighLevelHelper>();

			IProcess gpibConnector = connectorHelper.CreateInstance(
				GpibConnectorCatalogItem.Name,
				GpibConnectorCatalogItem.DisplayName,
				uniqueId);

			connectorHelper.SetConnectorDirection(gpibConnector, direction);
			builder.SetValue(gpibConnector, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedResetModes, 3);
			builder.SetValue(gpibConnector, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, 1);

			return gpibConnector;
		}

		public static void MarkAsEndOfLife(ICatalogItemBuilder builder, IProcess process)
		{
			builder.SetValue(process, NationalInstruments.SystemManagement.DiscoverySymbols.OperationalState, NationalInstruments.SystemManagement.OperationalState.DriverNotFound);
			builder.SetValue(
				process,
				NationalInstruments.SystemManagement.DiscoverySymbols.OperationalStateMessageDescriptor,
				NationalInstruments.Gpib.SystemManagement.GpibErrorMessageProvider.EndOfLifeErrorMessage);
		}
	}
}
