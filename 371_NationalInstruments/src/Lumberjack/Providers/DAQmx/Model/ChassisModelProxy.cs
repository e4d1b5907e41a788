using System.Collections.Generic;
using System.Diagnostics;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.Lumberjack.Core.Sync;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
	/// <summary>
	/// This generic component is used for proxying between IChassisModel and all specialized CBS Chassis objects.
	/// This container should only exist on the envoy. Its primary purpose is to serve as the lightweight proxy
	/// exposing a common interface to all engineering envoy model children.
	/// </summary>
	[DebuggerDisplay("Chassis: {DeviceName}")]
	public abstract class ChassisModelProxy : UIModel, IChassisModel
	{
		#region Member Variables
		/// <summary>
		/// Exposed Property Symbol for the unique identifier
		/// </summary>
		public static readonly PropertySymbol DeviceNameSymbol = ExposePropertySymbol<ChassisModelProxy>(
			nameof(DeviceName), string.Empty);

		/// <summary>
		/// Exposed Property Symbol for the serial number of the chassis
		/// </summary>
		public static readonly PropertySymbol SerialNumberSymbol = ExposePropertySymbol<ChassisModelProxy>(
			nameof(SerialNumber), string.Empty);

		/// <summary>
		/// Not persisted: the chassis link is rebuilt on each load by RegisterProxy rather than
		/// read from the saved file.
		/// </summary>
		private static readonly PropertySymbol _chassisSymbol = ExposeNonPersistedPropertySymbol<ChassisModelProxy>(
			"Chassis", null);

		/// <summary>
		/// XmlString property name for unique identifier
		/// </summary>
		public const string DeviceNameName = nameof(DeviceName);

		/// <summary>
		/// XmlString property name for the serial number of the chassis
		/// </summary>
		public const string SerialNumberName = nameof(SerialNumber);

		private const string ChassisSymbolName = "Chassis";

		/// <summary>
		/// Fallback path returned while no chassis is registered, so Path stays non-null before
		/// registration and after UnregisterProxy.
		/// </summary>
		private readonly GroupPathData _defaultGroupPathData = new GroupPathData(new[] { string.Empty });

		#endregion

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		protected ChassisModelProxy()
		{
		}
		#endregion

		#region IChassisModel Implementation
		/// <inheritdoc />
		public bool IsLocalSystem => Chassis.IsLocalSystem;

		/// <inheritdoc />
		public void InvalidatePath()
		{
			foreach (var moduleModel in Modules)
			{
				moduleModel.InvalidatePath();
			}
		}

		/// <inheritdoc />
		public bool Available => Chassis.Available;

		/// <inheritdoc />
		public bool Configured => Chassis.Configured;

		/// <inheritdoc />
		public ulong NumberOfSlots => Chassis.NumberOfSlots;

		/// <inheritdoc />
		public GroupPathData Path => Chassis?.Path ?? _defaultGroupPathData;

		/// <inheritdoc />
		public abstract IReadOnlyCollection<IModuleModel> Modules { get; }

		/// <inheritdoc />
		public IReadOnlyCollection<string> PropertiesCausingPathNameChange =>
			ChassisModelExtensions.PropertiesCausingPathNameChange;

		/// <inheritdoc />
		public string DeviceName
		{
			// Reads the locally stored name, not the chassis's, so it stays readable before a
			// chassis is registered.
			get => ImmediateValueOrDefault<string>(DeviceNameSymbol);
			set
			{
				// Store the new name first, then push it to every module so their Chassis value
				// matches DeviceName.
				SetOrReplaceImmediateValue(DeviceNameSymbol, value);
				Modules.SafeForEach(module => ((IModuleModel) module).Chassis = value);
			}
		}

		/// <inheritdoc />
		public string SerialNumber
		{
			get => ImmediateValueOrDefault<string>(SerialNumberSymbol);
			set => SetOrReplaceImmediateValue(SerialNumberSymbol, value);
		}

		/// <inheritdoc />
		public ulong ProductIdentifier => Chassis.ProductIdentifier;

		/// <inheritdoc />
		public string ProductName => Chassis.ProductName;

		/// <inheritdoc />
		public string NiMaxArgument => Chassis.NiMaxArgument;

		/// <inheritdoc />
		public bool SupportsSyncDomain => Chassis.SupportsSyncDomain;

		/// <inheritdoc />
		public IEnumerable<string> IpAddresses => Chassis.IpAddresses;

		/// <inheritdoc />
		public SynchronizationModel SynchronizationModel => Chassis?.SynchronizationModel ?? NullSynchronizationModel.Instance;

		private ChassisModel Chassis
		{
			// Null until RegisterProxy runs and again after UnregisterProxy; only Path and
			// SynchronizationModel allow for null, the other members assume it is set.
			get => ImmediateValueOrDefault<ChassisModel>(_chassisSymbol);
			set => SetOrReplaceImmediateValue(_chassisSymbol, value);
		}

		/// <inheritdoc />
		public bool IsAncestorOf(HardwareInformation hardwareInformation)
		{
			// Throws when no chassis is registered, like the other members that read Chassis
			// directly.
			return Chassis.IsAncestorOf(hardwareInformation);
		}
		#endregion

		#region Component Creation
		/// <inheritdoc />
		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);

			// Only when parsing: registration waits for the post-parse fixup so the saved
			// DeviceName and SerialNumber are already read.
			if (info.ForParse)
			{
				info.FixupRegistrar.RegisterPostParseFixup(this, (element, services) => RegisterProxy());
			}
		}

		#region XmlPersistence methods
		/// <summary>
		/// Initializes all the default values of this ChassisModelProxy so the host instrument channel hierarchy can be
		/// created.
		/// </summary>
		public virtual void InitializeDefaults(string deviceName, string serialNumber)
		{
			// Name and serial number are set before RegisterProxy, so the owner receives a proxy
			// that is already identified.
			DeviceName = deviceName;
			SerialNumber = serialNumber;
			RegisterProxy();
		}

		/// <summary>
		/// Called when the parent (IO Model element) is being finalized. This will unregister the chassis proxy model if there
		/// is nothing left to be proxied.
		/// </summary>
		public void FinalizeIfNeeded()
		{
			// The proxy stays registered while any module remains; only an empty chassis gives up
			// its chassis model.
			if (Modules.IsEmpty())
			{
				UnregisterProxy();
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// Registers and hooks into the specialized chassis model and initializes the ChassisModel proxy to the
		/// specialized chassis model.
		/// </summary>
		private void RegisterProxy()
		{
			// Calling this a second time does nothing, so registering from both parse fixup and
			// InitializeDefaults never registers twice.
			if (Chassis != null)
			{
				return;
			}

			var chassisModelOwner = GetChassisModelOwner();
			Chassis = chassisModelOwner.RegisterChassisModelProxyAndAddChassisModelIfNeeded(this);
		}

		/// <summary>
		/// Unregisters and unhooks the specialized chassis model and removes all references to the ChassisModel proxy
		/// </summary>
		private void UnregisterProxy()
		{
			// Unregister before clearing Chassis, so the owner can still decide whether the
			// chassis model must be removed.
			GetChassisModelOwner().UnregisterChassisModelProxyAndRemoveChassisModelIfNeeded(this);
			Chassis = null;
		}

		private ChassisModelOwner GetChassisModelOwner()
		{
			// Assumes Definition is a ChannelSpecificationDefinition; any other definition makes
			// the cast throw.
			return ((ChannelSpecificationDefinition)(object)Definition).ChassisModelOwner;
		}
	}
}
