using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CBSCommon;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Timing;
using NationalInstruments.Lumberjack.Providers.DAQmx.Services;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
	/// <summary>
	/// This component is instantiated for each DAQmx chassis in the RSS and contains chassis information. This
	/// is part of the CBS Model.
	/// </summary>
	[DebuggerDisplay("Chassis: {DeviceName}")]
	public sealed class DAQmxChassisModelProxy : ChassisModelProxy, IReconfigureCurator
	{
		private const string LocalName = "DAQmxChassisModelProxy";

		private const string XmlNamespace = "http://instruments.example/FlexLogger/DAQmx";

		/// <summary>
		/// Timebase in hertz: 80e6 is 80 MHz.
		/// </summary>
		internal const double DefaultSampleClockTimebase = 80e6;

		private readonly LockingSourceModelCollection<DAQmxModuleModel> _moduleModelCollection;
		/// <summary>
		/// Built lazily by CompositeCounterDatasheetForLegacyCounters; set to null whenever module
		/// counters change so it is built again.
		/// </summary>
		private ICounterInputDatasheet _compositeDatasheetForLegacyCounters;
		#region Constructor

		private DAQmxChassisModelProxy()
		{
			var ownerComponentSubsetCollection = new OwnerComponentSubsetCollection<DAQmxModuleModel>(this);
			_moduleModelCollection = new LockingSourceModelCollection<DAQmxModuleModel>(ownerComponentSubsetCollection,
				AcquireModelReadLock);
		}

		#endregion

		#region Properties
		/// <inheritdoc />
		public override XName XmlElementName => XName.Get(LocalName, XmlNamespace);

		internal ChassisTimingOwner ChassisTimingOwner
		{
			// Null when no ITimingOwner component exists or it is not a ChassisTimingOwner;
			// callers here use ?. except ComponentsForGenerate.
			get { return (QueryService<ITimingOwner>().FirstOrDefault() as ChassisTimingOwner); }
		}

		/// <inheritdoc />
		public override IReadOnlyCollection<IModuleModel> Modules => DAQmxModules.ToReadOnlyCollection();

		/// <summary>
		/// Gets the modules that reside on this chassis
		/// </summary>
		public IList<DAQmxModuleModel> DAQmxModules => _moduleModelCollection;

		/// <summary>
		/// A fresh list every time, so changes to the modules afterwards don't show up in it.
		/// </summary>
		internal IReadOnlyList<ChannelAdapter> ChannelAdapters => DAQmxModules.SelectMany(m => m.ChannelAdapters).ToList();

		/// <summary>
		/// The CDAQ chassis has counters on it, but these aren't associated with any one module for reservation
		/// purposes. When user connect to the legacy counters, we create this compsite datasheet so that clients
		/// asking for BestDevice() get double # of counters.
		/// </summary>
		internal ICounterInputDatasheet CompositeCounterDatasheetForLegacyCounters
		{
			get
			{
				if (_compositeDatasheetForLegacyCounters != null)
				{
					return _compositeDatasheetForLegacyCounters;
				}

				// Only modules that can use the chassis counters take part; if several share a
				// DeviceName, the first one is kept so ToDictionary never sees a duplicate key.
				var nameToDatasheet = DAQmxModules
					.Where(m => m.DatasheetForCdaqChassisCounters.CanConnectToCdaqChassisCounters())
					.GroupBy(m => m.DeviceName).Select(g => g.First()).ToDictionary(m => m.DeviceName,
						m => m.DatasheetForCdaqChassisCounters);

				// First throws when no module has legacy counters, so callers must reach this only
				// once such a module exists.
				var deviceNameOfNonLegacyCounterModule =
					DAQmxModules.First(m => m.HasLegacyCounters).DeviceName;
				_compositeDatasheetForLegacyCounters =
					new CompositeCounterInputDatasheet(nameToDatasheet.ToDictionary(p => p.Key, p => (IDatasheet)p.Value), deviceNameOfNonLegacyCounterModule);
				return _compositeDatasheetForLegacyCounters;
			}
		}
		#endregion

		#region Initialization

		[XmlParserFactoryMethod(LocalName, XmlNamespace)]
		public static DAQmxChassisModelProxy Create(IElementCreateInfo info)
		{
			var model = new DAQmxChassisModelProxy();
			model.Initialize(info);
			return model;
		}

		/// <summary>
		/// Initalizes all the default values for this model.
		/// </summary>
		public void InitializeModel()
		{
			foreach (var moduleModel in DAQmxModules)
			{
				moduleModel.InitializeModel();
			}

			// Modules are initialized before the chassis timing owner; a chassis without one is
			// skipped.
			ChassisTimingOwner?.InitializeModel();
		}

		/// <inheritdoc />
		public override void InitializeDefaults(string deviceName, string serialNumber)
		{
			base.InitializeDefaults(deviceName, serialNumber);

			// Created after the base call, so the chassis is registered and named before the
			// timing owner is added.
			CreateTimingOwner();
		}

		private void CreateTimingOwner()
		{
			var timingOwner = ChassisTimingOwner.Create(new ElementCreateInfo(Host));
			AddComponent(timingOwner);
			// Initialization runs after AddComponent, so the timing owner is already a child of
			// this chassis while it initializes.
			timingOwner.InitializeDefaults();
			timingOwner.InitializeModel();
		}

		private void InitializeCdaqChassisCounterModuleIfNeeded(DAQmxModuleModel updatedModule)
		{
			// Only a cDAQ module with legacy counters needs rebuilding; without one there is
			// nothing to refresh.
			var cdaqChassisCounterModule = DAQmxModules.FirstOrDefault(m => m.DeviceFamily == DeviceFamily.Cdaq &&
				m.HasLegacyCounters);

			if (cdaqChassisCounterModule == null)
			{
				return;
			}

			// Cache of datasheet may be out of date, so reinitialize.
			if (!updatedModule.DatasheetForCdaqChassisCounters.CanConnectToCdaqChassisCounters())
			{
				// The composite only includes modules that can use the chassis counters, so a
				// change to any other module leaves it valid.
				return;
			}

			// Clear the cached composite before re-initializing, so the module picks up a rebuilt
			// datasheet.
			_compositeDatasheetForLegacyCounters = null;
			cdaqChassisCounterModule.InitializeModel();

			// Also re-initialize counter owners manager service since counter frequency needs to be re-assigned 
			// among different modules allocated to the chassis.
			ReinitializeCounterOwnersManagerService();
		}

		private void ReinitializeCounterOwnersManagerService()
		{
			var envoy = Host.GetChannelSpecificationEnvoy();
			var counterOwnersManagerService = envoy?.QueryService<CounterOwnersManagerService>().FirstOrDefault();
			counterOwnersManagerService?.InitializeServiceOnDiscovery();
		}

		#endregion

		#region Hardware Discovery
		/// <summary>
		/// Adds a newly discovered device to this chassis.  If this module does not exists, it gets created.
		/// </summary>
		/// <param name="hardwareInformation">The device to add to this chassis</param>
		public void AddDiscoveredHardware(HardwareInformation hardwareInformation)
		{
			// Finds the module for this hardware or creates one, so discovering the same device
			// twice reuses the existing model.
			DAQmxModuleModel moduleModel = GetModuleModel(hardwareInformation) ?? CreateModuleModel(hardwareInformation);
			moduleModel.AddDiscoveredHardware(hardwareInformation);
			InitializeCdaqChassisCounterModuleIfNeeded(moduleModel);
		}

		internal void RenameDiscoveredHardware(HardwareRenamedInformation hardwareRenamedInformation)
		{
			var moduleModel = GetModuleModel(hardwareRenamedInformation);
			if (moduleModel == null)
			{
				return;
			}

			moduleModel.RenameDiscoveredHardware(hardwareRenamedInformation);
			InitializeCdaqChassisCounterModuleIfNeeded(moduleModel);
			// The IO table is refreshed only on rename, which can change the device names shown
			// there.
			RefreshIOTable();
		}

		private void RefreshIOTable()
		{
			var pemChannelProvider = Host.GetSharedExportedValue<ProcessingElementChannelProvider>();
			pemChannelProvider?.ChannelPresentationContext?.RefreshIOTable();
		}

		/// <summary>
		/// Removes a device from this chassis.  If the device does not exists, the method does nothing.
		/// </summary>
		/// <param name="hardwareInformation">The device to remove from this chassis</param>
		public void RemoveDiscoveredHardware(HardwareInformation hardwareInformation)
		{
			DAQmxModuleModel moduleModel = GetModuleModel(hardwareInformation);
			if (moduleModel == null)
			{
				return;
			}
			moduleModel.RemoveDiscoveredHardware(hardwareInformation);
			// A configured module is kept after its hardware goes away so its saved configuration
			// survives; only unconfigured modules are dropped.
			if (moduleModel.Configured)
			{
				return;
			}
			RemoveModule(moduleModel);
			// Runs after removal, so the rebuilt composite no longer includes the removed module.
			InitializeCdaqChassisCounterModuleIfNeeded(moduleModel);
		}
		#endregion
		#region Reconfigure Curator

		/// <summary>
		/// Removes the module from the internal module list.
		/// </summary>
		public void RemoveModule(DAQmxModuleModel moduleModel)
		{
			_moduleModelCollection.Remove(moduleModel);
			// Removing the last module also unregisters the chassis proxy.
			FinalizeIfNeeded();
		}

		/// <inheritdoc />
		public void GetPendingChannelsForPropertyChanged(string propertyName, IReconfigureCuratorContext context)
		{
			// Any chassis property change marks every channel on every module as pending.
			context.AddPendingChannelToModifyRange(ChannelAdapters.Select(c => c.PrimaryChannelModel));
		}

		/// <inheritdoc />
		public void GetPendingChannelsForComponentAdded(Element owner, IReconfigureCuratorContext context)
		{
		}

		/// <inheritdoc />
		public void GetPendingChannelsForComponentRemoved(Element owner, IReconfigureCuratorContext context)
		{
		}
		#endregion
		#region IUIModelWithComponents Members
		/// <inheritdoc />
		public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
		{
			var list = new List<Element>();
			// Only configured modules are saved; modules that were only discovered are not written
			// out.
			list.AddRange(DAQmxModules.Where(m => m.Configured).ToList());
			list.Add(ChassisTimingOwner);
			return list;
		}

		#endregion
		#region Helper Methods
		/// <summary>
		/// Gets the module model associated with the supplied module name.
		/// </summary>
		/// <param name="hardwareInformation">The name of the module to query into the module model.</param>
		/// <returns>The module model if a module exists of that module name or null</returns>
		private DAQmxModuleModel GetModuleModel(HardwareInformation hardwareInformation)
		{
			var moduleModels = DAQmxModules.Where(module => module.Equals(hardwareInformation)).ToList();
			if (moduleModels.Count > 1)
			{
				// Several matches are narrowed to those with the same simulated state; if more
				// than one still matches, none is returned.
				moduleModels.RemoveAll(module => !(module.IsSimulated == hardwareInformation.IsSimulated));
				if (moduleModels.Count > 1)
				{
					return null;
				}
			}
			return moduleModels.SingleOrDefault();
		}

		/// <summary>
		/// Creates and returns a new DAQmxModuleModel
		/// </summary>
		private DAQmxModuleModel CreateModuleModel(HardwareInformation hardwareInformation)
		{
			var moduleModel = DAQmxModuleModel.Create(new ElementCreateInfo(Host));
			// Added to the chassis before AddDiscoveredHardware runs on it, so a later
			// GetModuleModel finds it.
			_moduleModelCollection.Add(moduleModel);
			return moduleModel;
		}
		#endregion

		/// <inheritdoc />
		public override QueryResult<T> QueryService<T>()
		{
			QueryResult<T> inherited = base.QueryService<T>();
			if (typeof(T) == typeof(ITimingOwner))
			{
				// SingleOrDefault throws if more than one ITimingOwner component exists, so a
				// chassis may hold at most one.
				return new QueryResult<T>(Components.OfType<ITimingOwner>().SingleOrDefault() as T, inherited);
			}
			return inherited;
		}
	}
}
