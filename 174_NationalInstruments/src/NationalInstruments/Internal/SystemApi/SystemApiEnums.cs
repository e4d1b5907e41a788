using System;
using System.Diagnostics.CodeAnalysis;

#pragma warning disable 1591 // disable C# Missing XML comment for publicly visible type or member warning

namespace NationalInstruments.Internal.SystemApi
{
	/// <summary>
	/// Defines constants that specify how the <see cref="ISysSession.ChangeItemAlias(string, string, RenameValidationMode)"/>
	/// method validates a new item alias before setting it.
	/// </summary>
	[Flags]
	public enum RenameValidationMode
	{
		/// <summary>
		/// Rename the item.
		/// </summary>
		None = 0,
		/// <summary>
		/// Ignore any item whose new name conflicts with another item name.
		/// </summary>
		RenameIfNameConflict = 1,
		/// <summary>
		/// Ignore any item whose new name does not conflict with an item name, but whose
		/// dependencies exist.
		/// </summary>
		RenameIfDependenciesExist = 2,
		/// <summary>
		/// If the new name does conflict with an item name, update dependencies before renaming.
		/// </summary>
		UpdateDependencies = 6
	}

	/// <summary>
	/// Defines constants that specify how to validate how both the default and any existing
	/// item alias is handled when setting an item alias.
	/// </summary>
	public enum UniqueAliasRequirement
	{
		/// <summary>
		/// Unknown. The API may attempt to calculate if the item alias is unique.
		/// </summary>
		/// <remarks>
		/// This value is reserved for future use. If you specify it, the API returns an error.
		/// </remarks>
		Unknown = -1,
		/// <summary>
		/// Do not validate whether the existing and default item alias is unique before clearing it.
		/// </summary>
		DuplicationAllowed = 0,
		/// <summary>
		/// Clear the item alias and set a new alias. Return a warning if any other
		/// component or application uses the default or the existing item alias name.
		/// </summary>
		RequireUniqueness = 1
	}

	/// <summary>
	/// Defines constants that specify how to validate item deletion.
	/// </summary>
	public enum DeleteMode
	{
		/// <summary>
		/// Attempt to figure out whether it is possible to delete the item. You
		/// cannot use ValidateOnlyWithoutDeleting with any other value.
		/// </summary>
		ValidateOnlyWithoutDeleting = -1,
		/// <summary>
		/// Delete only if there are no dependencies.
		/// </summary>
		Normal = 0,
		/// <summary>
		/// Delete even if there are dependencies. Best effort delete all dependencies.
		/// </summary>
		DeleteItemAndDependencies = 1,
		/// <summary>
		/// Delete the item, but do not resolve the dependencies. Leave the dependencies broken.
		/// </summary>
		LeaveBrokenDependencies = 2
	}

	/// <summary>
	/// Defines constants that specify the reset mode of this instance.
	/// </summary>
	public enum ResetMode
	{
		/// <summary>
		/// Reset the hardware and clear the software settings. This is the default action if you do
		/// not explicitly specify this value.
		/// </summary>
		ReinitializeHardware = 0,
		/// <summary>
		/// Clear the software settings.
		/// </summary>
		ClearSoftwareSettings = 1
	}

	/// <summary>
	/// Defines constants that specify the self-test mode.
	/// </summary>
	public enum SelfTestMode
	{
		/// <summary>
		/// Basic self-test.
		/// </summary>
		Basic = 0,
		/// <summary>
		/// Intermediate self-test.
		/// </summary>
		Intermediate = 1,
		/// <summary>
		/// Full self-test.
		/// </summary>
		Full = 2
	}

	/// <summary>
	/// Defines flags that specify a set of self-test modes.
	/// </summary>
	[Flags]
	public enum SelfTestModes : uint
	{
		/// <summary>
		/// No self-test mode.
		/// </summary>
		None = 0,
		/// <summary>
		/// Basic self-test.
		/// </summary>
		Basic = 1 << 0,
		/// <summary>
		/// Intermediate self-test.
		/// </summary>
		Intermediate = 1 << 1,
		/// <summary>
		/// Full self-test.
		/// </summary>
		Full = 1 << 2
	}

	/// <summary>
	/// Defines constants that specify how to handle the difference in types when calling the
	/// FilterItems method with the FilterValue parameter.
	/// </summary>
	public enum FilterMode
	{
		/// <summary>
		/// Match items for which all specified attributes contain the specified filter value.
		/// </summary>
		ValueMatchAll = 1,
		/// <summary>
		/// Match items for which any specified attribute contains the specified filter value.
		/// </summary>
		ValueMatchAny = 2,
		/// <summary>
		/// Match items for which all specified attributes do not contain the filter value.
		/// </summary>
		ValueMatchNone = 3,
		/// <summary>
		/// Match items for which all specified attributes exist.
		/// </summary>
		HasPropertyAll = 4
	}

    /// <summary>
    /// Defines constants that specify the clock source of this instance.
    /// </summary>
    public enum ClockSource
	{
		/// <summary>
		/// Unknown Clock Source.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Internal Clock Source.
		/// </summary>
		Internal = 0,
		/// <summary>
		/// External Clock derived from an external connection through a device BNC.
		/// </summary>
		ExternalBuiltInConnector = 1,
		/// <summary>
		/// External Clock derived from a Timing Module Board.
		/// </summary>
		ExternalTimingModule = 2
	}

    /// <summary>
    /// Defines constants that specify the hasDriver of this instance.
    /// </summary>
	public enum HasDriver
	{
		/// <summary>
		/// Unknown Driver State
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// A device is known to be present, bus address is valid, but driver is not installed.
		/// </summary>
		NotInstalled = 0,
		/// <summary>
		/// A valid driver is installed and is actively managing the bus.
		/// </summary>
		Installed = 1
	}

    /// <summary>
    /// Defines constants that specify the program mode of a module.
    /// </summary>
	[Flags]
	public enum ModuleProgramMode : uint
	{
		/// <summary>
		/// No access from any interface.
		/// </summary>
		None = 0,
		/// <summary>
		/// The module is programmed to run on a processor.
		/// </summary>
		RealtimeCpu = 1,
		/// <summary>
		/// The module is programmed to run as part of a tightly synchronized system using IEEE 802.11
		/// PTP.
		/// </summary>
		RealtimeScan = 2,
		/// <summary>
		/// The module is programmed for use with LabVIEW FPGA.
		/// </summary>
		LabVIEWFpga = 4
	}

	/// <summary>
	/// Defines constants that specify the type of a service route.
	/// </summary>
	public enum ServiceType : uint
	{
		/// <summary>
		/// Defines the bus service route.
		/// </summary>
		mDnsNiTcp = 0,
		/// <summary>
		/// Defines the LabVIEW Real-Time service route.
		/// </summary>
		mDnsNiRealtime = 1,
		/// <summary>
		/// Defines the System API service route.
		/// </summary>
		mDnsNorvoLin = 2,
		/// <summary>
		/// Defines the web service route.
		/// </summary>
		mDnsNiHttp = 3,
		/// <summary>
		/// Defines the local system service.
		/// </summary>
		LocalSystem = 4,
		/// <summary>
		/// Defines the TimeMachine network interface service.
		/// </summary>
		LocalNetInterface = 5,
		/// <summary>
		/// Defines the TimeMachine timekeeper service.
		/// </summary>
		LocalTimeKeeper = 6,
		/// <summary>
		/// Defines the TimeMachine time source service.
		/// </summary>
		LocalTimeSource = 7,
		/// <summary>
		/// Defines the LXI service
		/// </summary>
		mDnsLxi = 8,
		/// <summary>
		/// Defines the FPGA service
		/// </summary>
		LocalFpga = 9,
		/// <summary>
		/// Defines the TimeMachine device network interface service.
		/// </summary>
		DeviceNetInterface = 10
	}

	/// <summary>
	/// Defines constants that specify the health state of a sensor.
	/// </summary>
	public enum SensorHealthState
    {
		/// <summary>
		/// Unknown sensor health state.
		/// </summary>
		Unknown = -1,
		/// <summary>
		/// Sensor is operating in normal specified operating environment.
		/// </summary>
		Normal = 0,
		/// <summary>
		/// Managed asset or component is nearing end of life.
		/// </summary>
		ExceedsUserDefinedThreshold = 1,
		/// <summary>
		/// Managed asset or component is in need of unscheduled servicing.
		/// </summary>
		OutOfSpec = 2,
		/// <summary>
		/// Managed asset or component requires immediate unscheduled servicing to address an exhausted capability.
		/// </summary>
		RiskOfDamage = 3
	}

	/// <summary>
	/// Defines constants that specify the state of the Feature Activation.
	/// </summary>
	public enum FeatureActivationState : uint
	{
		/// <summary>
		/// Default activation state.
		/// </summary>
		None = 0,
		/// <summary>
		/// FeatureActivation State Unactivated
		/// </summary>
		Unactivated = 1,
		/// <summary>
		/// FeatureActivation State Activated
		/// </summary>
		Activated = 2
	}

	/// <summary>
	/// Defines the text for the System Group Types.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Int",
		Justification = "Names correspond to imported API values.")]
	public enum GroupType
	{
		/// <summary>
		/// SystemAPI
		/// </summary>
		SystemAPI = (1),
		/// <summary>
		/// DAQ
		/// </summary>
		DAQ = (2),
		/// <summary>
		/// GPIB
		/// </summary>
		GPIB = (3),
		/// <summary>
		/// VISA
		/// </summary>
		VISA = (4),
		/// <summary>
		/// RIO
		/// </summary>
		RIO = (5),
		/// <summary>
		/// FieldPoint
		/// </summary>
		FieldPoint = (6),
		/// <summary>
		/// IMAQ
		/// </summary>
		IMAQ = (7),
		/// <summary>
		/// MOTION
		/// </summary>
		Motion = (8),
		/// <summary>
		/// VXI
		/// </summary>
		VXI = (9),
		/// <summary>
		/// CAN
		/// </summary>
		CAN = (10),
		/// <summary>
		/// PXI
		/// </summary>
		PXI = (11),
		/// <summary>
		/// Serial
		/// </summary>
		Serial = (12),
		/// <summary>
		/// SCS
		/// </summary>
		SCS = (13),
		/// <summary>
		/// PTP1588
		/// </summary>
		PTP1588 = (14),
		/// <summary>
		/// XNET
		/// </summary>
		XNET = (15),
		/// <summary>
		/// ModularInstruments
		/// </summary>
		ModularInstruments = (16),
		/// <summary>
		/// OSI
		/// </summary>
		OSI = (17),
		/// <summary>
		/// RF
		/// </summary>
		RF = (18),
		/// <summary>
		/// LabVIEWCore
		/// </summary>
		LabVIEWCore = (19),
		/// <summary>
		/// LabVIEWRealTime
		/// </summary>
		LabVIEWRealTime = (20),
		/// <summary>
		/// WebTech
		/// </summary>
		WebTech = (21)
	}

	/// <summary>
	/// Defines constants that specify the LED State of the LedStateAttributeTag property.
	/// Any change you make takes effect immediately. If the LED state is changed, the LED state is
	/// reset to its default setting the next time the computer powers up or the RIO device is reset.
	/// </summary>
	[Flags]
	public enum LedState : uint
	{
		/// <summary>
		/// LED is Off.
		/// </summary>
		Off = 0x00000000,
		/// <summary>
		/// Solid Green LED.
		/// </summary>
		SolidGreen = 0x00000001,
		/// <summary>
		/// Solid Yellow LED.
		/// </summary>
		SolidYellow = 0x00000002,
		/// <summary>
		/// Solid Red LED.
		/// </summary>
		SolidRed = 0x00000010,
		/// <summary>
		/// Blinking Green LED.
		/// </summary>
		BlinkingGreen = 0x00000004,
		/// <summary>
		/// Blinking Yellow LED.
		/// </summary>
		BlinkingYellow = 0x00000008,
		/// <summary>
		/// Blinking Red LED.
		/// </summary>
		BlinkingRed = 0x00000020
	}

	/// <summary>
	/// Defines constants that specify the shutdown type of RIO devices.
	/// </summary>
	public enum ShutdownType : uint
	{
		/// <summary>
		/// Normal.
		/// </summary>
		Normal = 0,
		/// <summary>
		/// Abnormal.
		/// </summary>
		Abnormal = 1,
		/// <summary>
		/// Abnormal-Temperature.
		/// </summary>
		AbnormalTemp = 2
	}

    /// <summary>
    /// Defines constants that specify the Type property of the <see cref="SysProperty"/>
    /// class.
    /// </summary>
    public enum PropertyType
	{
		/// <summary>
		/// Unknown property.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// Boolean property.
		/// </summary>
		Bool = 1,
		/// <summary>
		/// Integer property.
		/// </summary>
		Int = 2,
		/// <summary>
		/// UInt property.
		/// </summary>
		UnsignedInt = 3,
		/// <summary>
		/// Double property.
		/// </summary>
		Double = 4,
		/// <summary>
		/// Guid property.
		/// </summary>
		Guid = 5,
		/// <summary>
		/// String property
		/// </summary>
		UnicodeString = 6,
		/// <summary>
		/// Timestamp property.
		/// </summary>
		Timestamp = 7
	}

	/// <summary>
	/// Defines constants that specify the FirmwareStatus of this instance.
	/// </summary>
	public enum FirmwareStatus
	{
		/// <summary>
		/// FirmwareImage is Reset to Factory; device reset must complete to install.
		/// </summary>
		ReadyPendingRestart = -4,
		/// <summary>
		/// Reading back image from module to confirm image was successfully burned.
		/// </summary>
		VerifyingNewImage = -3,
		/// <summary>
		/// Firmware write has been requested.
		/// </summary>
		WritingFlashingNewImage = -2,
		/// <summary>
		/// Attempt to install firmware succeeded. The Firmware image has changed.
		/// The user must reset device to complete firmware update.
		/// </summary>
		UpdateModeWaitingForImage = -1,
		/// <summary>
		/// Firmware is corrupt, and the device cannot run.
		/// </summary>
		CorruptCannotRun = 0,
		/// <summary>
		/// No firmware was installed on this device.
		/// </summary>
		NoneInstalled = 1,
		/// <summary>
		/// Normal operation of this device.
		/// </summary>
		InstalledNormalOperation = 2,
		/// <summary>
		/// Attempt to install firmware succeeded. Firmware status is an error, and the user must reset device to complete firmware update.
		/// </summary>
		ReadyPendingUserRestart = 3,
		/// <summary>
		/// Attempt to install firmware succeeded. The Firmware status has changed to a warning or critical state. There is no action needed to complete the task. 
		/// </summary>
		ReadyPendingUserAction = 4,
		/// <summary>
		/// Failed to write or read back the firmware image.
		/// </summary>
		UpdateFailure = 5
	}

	/// <summary>
	/// Defines constants that specify the OperationalState of this instance.
	/// </summary>
	[Flags]
	public enum OperationalState : uint
	{
		/// <summary>
		/// The system cannot determine the state of the object.
		/// </summary>
		Unknown = 0x00000000,
		/// <summary>
		/// The component is running as expected.
		/// </summary>
		Normal = 1 << 0,
		/// <summary>
		/// The component might have some problems, but it functions acceptably.
		/// </summary>
		Degraded = 1 << 8,
		/// <summary>
		/// Indicates that an administrative mode overrides the View mode. For example, configuration
		/// event log is full.
		/// </summary>
		ConfigWarning = 1 << 9,
		/// <summary>
		/// Indicates that the component is functioning but needs attention. For example, a component
		/// is going to fail soon or some components are degraded.
		/// </summary>
		PredictiveFailure = 1 << 10,
		/// <summary>
		/// Indicates that the component or device is in error and might be recoverable. The software automatically resolves
		/// any error internally.
		/// </summary>
		RecoverableErrorProgrammatic = 1 << 16,
		/// <summary>
		/// Indicates that the component or device is in error and might be recoverable. The user must do some work to
		/// resolve the error. The following things are examples of possible changes: remove traffic from component/device.
		/// </summary>
		RecoverableErrorUserAction = 1 << 17,
		/// <summary>
		/// Indicates that the component or device is in error and might not be recoverable.
		/// </summary>
		NonRecoverableError = 1 << 18,
		/// <summary>
		/// Mask of the normal states.
		/// </summary>
		NormalMask = 0x000000ff,
		/// <summary>
		/// Mask of the warning states.
		/// </summary>
		WarningMask = 0x0000ff00,
		/// <summary>
		/// Mask of the error states.
		/// </summary>
		ErrorMask = 0x00ff0000
	}

	/// <summary>
	/// Defines flags used to control the behaviors of resetting RIO devices.
	/// </summary>
	[Flags]
	public enum DeviceResetModes : uint
	{
		/// <summary>
		/// Do not reset the device or the Windows hardware database.
		/// Software settings are not cleared.
		/// </summary>
		None = 0,
		/// <summary>
		/// Reset the device, also known as hardware resetting.
		/// Typically, a reset puts the device in the state when power is turned on.
		/// </summary>
		ReinitializeHardware = 1,
		/// <summary>
		/// Clear software settings.
		/// </summary>
		ClearSoftwareSettings = 2,
	}

	/// <summary>
	/// Defines the text for the System Residence states.
	/// </summary>
	public enum IsPresentStatus
	{
		/// <summary>
		/// Pending activation (needed when querying attribute as device connects online)
		/// </summary>
		Initializing = (-2),
		/// <summary>
		/// Unknown Residence State
		/// </summary>
		Unknown = (-1),
		/// <summary>
		/// A device is not present (attempts to read/write the device will fail).
		/// </summary>
		NotPresent = (0),
		/// <summary>
		/// A device is present and may be connected online. More testing may be required to determine accessibility.
		/// </summary>
		Present = (1)
	}

	/// <summary>
	/// Defines constants that specify the switch state of this instance.
	/// </summary>
	public enum SwitchState : uint
	{
		/// <summary>
		/// <para>
		/// If a RIO device is a spread spectrum-enabled device, the device is
		/// disabled from being remotely deployed.</para>
		/// <para>For "Spectrum Hopping" device creation, the device will already be disabled.</para>
		/// </summary>
		Disabled = 0,
		/// <summary>
		/// If a RIO device is a spread spectrum-enabled device, the device is enabled
		/// once again. The device can be deployed like any non-spread spectrum-enabled device,
		/// and can be used with RIO Mode, RIO Context, and Rio Image API functions.
		/// </summary>
		/// <para>For "Spectrum Hopping" device creation, the device will already be enabled.</para>
		Enabled = 1
	}

	/// <summary>
	/// Defines constants that specify the synchronization link.
	/// </summary>
	public enum SyncLinkType : uint
	{
		/// <summary>
		/// Use RTSI for device synchronization, CSSC only.
		/// </summary>
		RTSI = (1),
		/// <summary>
		/// Use PXI_TRIG for device synchronization, CSSC only and only available between slot 2 and slot 3.
		/// </summary>
		PXI_TRIG = (2)
	}

	/// <summary>
	/// Defines constants that specify the synchronization reservation.
	/// </summary>
	public enum SyncReservationType : uint
	{
		/// <summary>
		/// None.
		/// </summary>
		None = (0),
		/// <summary>
		/// No automatic reservation. User applications must explicitly configure each trigger line
		/// they expect to use.
		/// </summary>
		Explicit = (1),
		/// <summary>
		/// System API will automatically configure all of the trigger lines required for correct operation
		/// when the device synchronization container is configured.
		/// </summary>
		Implicit = (2)
	}

	/// <summary>
	/// Defines Bus Type of the device.
	/// </summary>
	public enum AttrBusType : uint
	{
		/// <summary>
		/// BuiltInSystem Bus Type.
		/// </summary>
		BuiltInSystem =	0,
		/// <summary>
		/// PCI_PXI Bus Type.
		/// </summary>
		PciPxi =		1,
		/// <summary>
		/// USB Bus Type.
		/// </summary>
		Usb =			2,
		/// <summary>
		/// GPIB Bus Type.
		/// </summary>
		Gpib =			3,
		/// <summary>
		/// VXI Bus Type.
		/// </summary>
		Vxi =			4,
		/// <summary>
		/// Serial Bus Type.
		/// </summary>
		Serial =		5,
		/// <summary>
		/// TCP/IP Bus Type.
		/// </summary>
		TcpIp =			6,
		/// <summary>
		/// cRIO Bus Type.
		/// </summary>
		cRio =			7,
		/// <summary>
		/// SCXI Bus Type.
		/// </summary>
		Scxi = 			8,
		/// <summary>
		/// cDAQ Bus Type.
		/// </summary>
		cDaq =			9,
		/// <summary>
		/// SwitchBlock Bus Type.
		/// </summary>
		SwitchBlock =	10,
		/// <summary>
		/// SCC Bus Type.
		/// </summary>
		Scc =			11,
		/// <summary>
		/// FireWire Bus Type.
		/// </summary>
		FireWire =		12,
		/// <summary>
		/// Accessory Bus Type.
		/// </summary>
		Accessory =		13,
		/// <summary>
		/// FlexAdapter Bus Type. Name changed to Accessory.
		/// </summary>
		[ Obsolete("FlexAdapter has been renamed to Accessory") ]
		FlexAdapter =	13,
		/// <summary>
		/// Can Bus Type.
		/// </summary>
		Can =			14,
		/// <summary>
		/// Switch Block device Bus Type.
		/// </summary>
		SwitchBlockDevice =15,
		/// <summary>
		/// SLSC Bus Type.
		/// </summary>
		Slsc =			16
	}

    /// <summary>
    /// Defines constants used to describe the PCI Express link speed.
    /// </summary>
    public enum PciPxiLinkSpeed
    {
        /// <summary>
        /// Unknown link speed.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// 2.5 GT/s per lane.
        /// Supports 250 MB/s per lane.
        /// Specifies PCI Express v1.0 operation.
        /// </summary>
        GT2_5   = 0,
        /// <summary>
        /// 5.0 GT/s per lane.
        /// Supports 500 MB/s per lane.
        /// Specifies PCI Express v2.0 operation.
        /// </summary>
        GT5_0   = 1,
        /// <summary>
        /// 8.0 GT/s per lane.
        /// Supports approximately 1000 MB/s per lane.
        /// Specifies PCI Express v3.0 operation.
        /// </summary>
        GT8_0   = 2
    }

    /// <summary>
    /// Defines flags used to control firmware update support.
    /// </summary>
    [Flags]
    public enum FirmwareUpdateMode : uint
    {
        /// <summary>
        /// No firmware update support.
        /// </summary>
        None          = 0,
        /// <summary>
        /// Firmware update must be driven by a manual user action with no invocation from the System API.
        /// </summary>
        Manual        = 1 << 0,
        /// <summary>
        /// Firmware update shall be managed by the device driver and may be triggered by the System API.
        /// </summary>
        DriverManaged = 1 << 1,
    }

}
