/*
 * Keeps the DAQmx processing element model in step with the hardware the system reports. Initial
 * discovery adds each qualifying device inside one top-level transaction. Later changes go through
 * HardwareChangedAsync, which stores the model in _peModel and passes the pending events to
 * NotifyHardwareChanged inside a transaction, while the HardwareAdded, HardwareModified and
 * HardwareRemoved overrides act on that stored model, so they rely on it having run first. Every
 * path filters devices by hardcoded model-number lists for PXI and standalone USB buses, two of
 * them behind feature toggles, and then asks the exported channel adapter providers whether any of
 * them accepts the device.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.HardwareDiscovery;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Services
{
	/// <summary>
	/// Provides daqmx specific initialize on load.
	/// </summary>
	[Export(typeof(IProjectExplorerInitialization))]
	public sealed class DAQmxDiscoveryService : HardwareDiscoveryService
	{
		// AccessoryProductIds are not included because they are discovered separately
		private static readonly string[] _supportedScExpressPxiDevices = new[]
		{
			"4300", "4302",	"4303", "4304", "4305", "4309", "4310", "4322",
			"4330", "4331", "4339", "4340", "4353", "4357", "24999",
		};

		/// <summary>
		/// Mixes bare numbers and prefixed names; because matching uses Contains, a prefixed entry
		/// such as "PXIe-4496" only matches names that carry that prefix, while a bare entry
		/// matches any name containing the number.
		/// </summary>
		private static readonly string[] _supportedDsaPxiDevices = new[]
		{
			"4464", "4480", "4481", "4492", "PXIe-4496", "4497", "PXIe-4498", "4499",
		};

		/// <summary>
		/// Consulted only while IsDigitalPxiFamilyEnabled is on; otherwise these modules fail the
		/// PXI check.
		/// </summary>
		private static readonly string[] _supportedDigitalPxiDevices = new[]
		{
			"PXIe-6509", "6511", "6512", "6513", "6514", "6515", "6521",
			"6528", "6529", "6535", "6536", "6537",
		};

		private static readonly string[] _supportedAnalogOutputPxiDevices = new[]
		{
			"6738", "6739",
		};

		private static readonly string[] _supportedXSeriesPxiDevices = new[]
		{
			"6341", "6345", "6355", "6361", "6363", "6365",
			"6375", "6349", "6356", "6358", "6366", "6368",
			"6376", "6378", "6386", "6396",
		};

		/// <summary>
		/// Consulted only for standalone USB devices; PXI devices take the PXI branch and never
		/// reach this list.
		/// </summary>
		private static readonly string[] _supportedXSeriesUsbDevices = new[]
		{
			"6341", "6343", "6346", "6349", "6351", "6353",
			"6356", "6361", "6363", "6366",
		};

		/// <summary>
		/// Consulted only while IsLowCostUsbDaqFamilyEnabled is on.
		/// </summary>
		private static readonly string[] _supportedLowCostDaqUsbDevices = new[]
		{
			"6000", "6001", "6002", "6003",
		};

		private static readonly string[] _supportedMSeriesPxiDevices = new[]
		{
			"PXI-6280", "PXI-6281", "PXI-6284", "PXI-6289",
		};

		/// <summary>
		/// Set only by HardwareChangedAsync and read by the per-event handlers and
		/// HandleModuleAccessoryChanged; it stays null until that method has fetched the model.
		/// </summary>
		private DAQmxProcessingElementModel _peModel;

		/// <summary>
		/// Starts a background activity that asks the datasheet factory for an analog input
		/// datasheet, so the factory's setup runs off the UI thread; the task is not awaited, so
		/// the constructor returns at once.
		/// </summary>
		[ImportingConstructor]
		public DAQmxDiscoveryService([Import] ICompositionHost host) : base(host)
		{
			// Start initialize the datasheet manager at the background thread which is faster than the default service initialize path since it would block the main the UI thread
			host.GetSharedExportedValue<IScheduledActivityManager>().RunBackgroundActivityAsync(AsyncTaskPriorityToken.WorkerNormal, "Start initializing datasheet manager on background thread as soon as possible",
																								() => { NationalInstruments.DAQmx.Datasheet.Internal.DatasheetFactoryManager.Instance.DatasheetFactory
																									.CreateAnalogInputDatasheet(new NationalInstruments.DAQmx.Datasheet.Internal.HardwareIdentifier(29317u, string.Empty)); }).IgnoreAwait();
		}

		/// <summary>
		/// The model is held in a local here and not stored in _peModel; every discovered item is
		/// added inside a single TransactTopLevelAndDiscard call, and disabled modules are logged
		/// only after the model has been populated.
		/// </summary>
		protected override async Task InitializeConnectedHardwareAsync(IEnumerable<ISystemModelContent> discoveredContent)
		{
			var model = await Host.GetOrCreateProcessingElementModelAsync();
			model.TransactionManager.TransactTopLevelAndDiscard("add initial hardware", () =>
			{
				foreach (var device in discoveredContent)
				{
					AddDiscoveredHardware(model, device);
				}
			});

			var ceipHelper = new DAQmxCeipHelper();
			ceipHelper.LogDisabledModules(model);
		}

		protected override async Task HardwareChangedAsync(IEnumerable<HardwareEventArgs> pendingHardwareEventArgs)
		{
			_peModel = await Host.GetOrCreateProcessingElementModelAsync();
			// With no model the pending events are not handled at all.
			if (_peModel == null)
			{
				return;
			}

			// Make sure there are no active transactions
			await ((TransactionManager)_peModel.TransactionManager).ExecuteWhenIdleAsync(() => _peModel.TransactionManager.DiscardAllTransactions());

			// Each handler reached through NotifyHardwareChanged runs inside this one transaction
			// and edits the _peModel assigned above.
			_peModel.TransactionManager.TransactTopLevelAndDiscard("Modify connected hardware", () =>
			{
				NotifyHardwareChanged(pendingHardwareEventArgs);
			});
		}

		protected override void HardwareAdded(HardwareAddedEventArgs eventArgs)
		{
			AddDiscoveredHardware(_peModel, eventArgs.Hardware);
		}

		protected override void HardwareModified(HardwareModifiedEventArgs eventArgs)
		{
			// Only renames are acted on; every other modification is ignored.
			if(eventArgs.IsDeviceRenamed())
			{
				RenameDiscoveredHardware(_peModel, eventArgs.Hardware, eventArgs.GetOldHardwareAlias());
			}
		}


		protected override void HardwareRemoved(HardwareRemovedEventArgs eventArgs)
		{
			// iterate over a copy of the child elements in case the processor model will change
			foreach (var removedChild in eventArgs.RemovedChildren.ToList())
			{
				RemoveDiscoveredHardware(_peModel, removedChild);
			}

			// Removed children are handled first; removing an accessory then refreshes the
			// accessory of its owning module instead of removing a device from the model.
			if (eventArgs.Hardware.IsAccessory())
			{
				HandleModuleAccessoryChanged(eventArgs.ParentProcess);
			}
			else
			{
				RemoveDiscoveredHardware(_peModel, eventArgs.Hardware);
			}
		}

		/// <summary>
		/// Skips non-DAQ content and content that no information provider can describe. Accessories
		/// update their parent module; chassis information is replaced by chassis counter
		/// information before the support check.
		/// </summary>
		private void AddDiscoveredHardware(DAQmxProcessingElementModel model, ISystemModelContent hardware)
		{
			if(!hardware.IsDaqDevice())
			{
				return;
			}

			if (!hardware.TryCreateHardwareInformation(HardwareInformationProviders, out HardwareInformation hardwareInformation))
			{
				return;
			}

			if (hardwareInformation.IsAccessory)
			{
				HandleModuleAccessoryChanged(hardware.Parent);
			}
			else
			{
				if (hardwareInformation.IsChassis)
				{
					// Update CompactDAQ chassis counter information, the counter information read from internal datasheet (CompactDAQChassisCounterProvider) is wrong
					if (!hardware.TryCreateCdaqChassisCounterHardwareInformation(hardwareInformation, out CdaqChassisCounterHardwareInformation cdaqChassisCounterHardwareInformation))
					{
						// A chassis whose counter information cannot be built is not added at all.
						return;
					}

					hardwareInformation = cdaqChassisCounterHardwareInformation;
				}

				if (!IsSupported(hardwareInformation))
				{
					// Unsupported devices are logged by model name and not added.
					LogUnsupportedDeviceInSystem(hardwareInformation.ModelName);
					return;
				}

				model.AddDiscoveredHardware(hardwareInformation);
			}
		}

		/// <summary>
		/// Builds rename information from the old name and passes it to the overload below; if it
		/// cannot be built, the model is left unchanged.
		/// </summary>
		private void RenameDiscoveredHardware(DAQmxProcessingElementModel model, ISystemModelContent hardware, string oldDeviceName)
		{
			if (!hardware.TryCreateHardwareRenamedInformation(oldDeviceName, HardwareInformationProviders, out var hardwareRenamedInformation))
			{
				return;
			}

			RenameDiscoveredHardware(model, hardwareRenamedInformation);
		}

		private void RenameDiscoveredHardware(DAQmxProcessingElementModel model, HardwareRenamedInformation hardwareRenamedInformation)
		{
			// The same bus-list and adapter-provider checks as for adding apply, so an unsupported
			// device is never renamed in the model.
			if (!IsSupported(hardwareRenamedInformation))
			{
				return;
			}
			model.RenameDiscoveredHardware(hardwareRenamedInformation);
		}

		/// <summary>
		/// Applies the same IsSupported check as adding before asking the model to remove the
		/// hardware.
		/// </summary>
		private void RemoveDiscoveredHardware(DAQmxProcessingElementModel model, ISystemModelContent hardware)
		{
			if (!hardware.TryCreateHardwareInformation(HardwareInformationProviders, out HardwareInformation hardwareInformation))
			{
				return;
			}

			if (!IsSupported(hardwareInformation))
			{
				return;
			}

			model.RemoveDiscoveredHardware(hardwareInformation);
		}

		/// <summary>
		/// Walks from the accessory's parent up through its ancestors to the first device, then
		/// updates the available module whose DeviceName equals that device's user alias.
		/// </summary>
		private void HandleModuleAccessoryChanged(ISystemModelContent accessoryParent)
		{
			if (accessoryParent == null)
			{
				return;
			}

			var deviceResourceElement = accessoryParent.SelfAndAncestorContent.FirstOrDefault(content => content.IsDevice());
			if (!deviceResourceElement.TryCreateHardwareInformation(HardwareInformationProviders, out var hardwareInformation))
			{
				return;
			}

			// A null _peModel or no match ends the method without change; SingleOrDefault throws
			// if more than one available module has the alias.
			DAQmxModuleModel module = _peModel?.Modules.SingleOrDefault(m => m.DeviceName.Equals(hardwareInformation.UserAlias) && m.Available);
			if (module == null)
			{
				return;
			}

			module.UpdateModuleAccessory(hardwareInformation);
		}

		/// <summary>
		/// Two gates: the device must pass the bus-specific lists, and at least one exported
		/// IChannelAdapterProvider must accept it, so an empty set of providers rejects every
		/// device.
		/// </summary>
		private bool IsSupported(HardwareInformation hardwareInformation)
		{
			if (!IsSupportedDevice(hardwareInformation))
			{
				return false;
			}

			return Host.GetSharedExportedValues<IChannelAdapterProvider>().Any(p => p.IsSupported(hardwareInformation));
		}

		/// <summary>
		/// PXI devices must match a PXI list, standalone USB devices must match a USB list, and any
		/// other bus type passes this stage. For example, a USB device named "USB-6001" passes only
		/// while the low-cost toggle is on.
		/// </summary>
		private static bool IsSupportedDevice(HardwareInformation hardwareInformation)
		{
			if (hardwareInformation.BusType == BusType.Pxi)
			{
				return IsSupportedPxiDevice(hardwareInformation);
			}
			if (hardwareInformation.IsStandaloneUsbDevice && !IsSupportedUsbDevice(hardwareInformation))
			{
				return false;
			}
			return true;
		}

		private static bool IsSupportedPxiDevice(HardwareInformation hardwareInformation)
		{
			var deviceModelName = hardwareInformation.ModelName;
			return IsSupportedDevice(deviceModelName, _supportedScExpressPxiDevices)
				   || IsSupportedDevice(deviceModelName, _supportedDsaPxiDevices)
				   || IsSupportedDevice(deviceModelName, _supportedDigitalPxiDevices, Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsDigitalPxiFamilyEnabled)
				   || IsSupportedDevice(deviceModelName, _supportedAnalogOutputPxiDevices)
				   || IsSupportedDevice(deviceModelName, _supportedXSeriesPxiDevices)
				   || IsSupportedDevice(deviceModelName, _supportedMSeriesPxiDevices);
		}

		private static bool IsSupportedUsbDevice(HardwareInformation hardwareInformation)
		{
			var deviceModelName = hardwareInformation.ModelName;
			return IsSupportedDevice(deviceModelName, _supportedXSeriesUsbDevices)
				   || IsSupportedDevice(deviceModelName, _supportedLowCostDaqUsbDevices, Restricted.FeatureToggles.FlexLoggerDAQmxFeatureToggles.IsLowCostUsbDaqFamilyEnabled);
		}

		/// <summary>
		/// Matches when any entry is a substring of the model name, so "PXIe-6341" matches the
		/// entry "6341"; with isEnabled false the list never matches.
		/// </summary>
		private static bool IsSupportedDevice(string deviceModelName, IEnumerable<string> devices, bool isEnabled = true)
		{
			return isEnabled && devices.Any(deviceModelName.Contains);
		}

		private static void LogUnsupportedDeviceInSystem(string modelName)
		{
			new UnsupportedDeviceCeipData(modelName).LogCeipData();
		}
	}
}
