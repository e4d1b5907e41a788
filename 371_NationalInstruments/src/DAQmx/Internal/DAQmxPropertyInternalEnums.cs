/*
 * Gives fixed integer codes names. It holds a static class of int warning-code constants and a
 * series of int-backed enums. Each member's number is either stated outright or follows on by one
 * from the member before it. There are no methods or state: every item is a compile-time constant.
 * Several numbers recur across enums, such as 10230 for None and 10191 for HardwareDefined, so one
 * raw value cast to different enum types lands on a named member in each. Casting an int that
 * matches no member still yields a value of that enum type rather than failing.
 */
using System;

namespace NationalInstruments.DAQmx.Internal
{
	/// <summary>
	/// Each const is copied into the code that uses it at compile time, so a changed value reaches
	/// a caller only once that caller is rebuilt. Most codes lie between 200003 and 200079; 200006
	/// and 200023 have no name here.
	/// </summary>
	internal static class DAQmxWarnings
	{
		public const int TimestampCounterRolledOver = 200003;

		public const int InputTerminationOverloaded = 200004;

		public const int ADCOverloaded = 200005;

		public const int PLLUnlocked = 200007;

		public const int Counter0DMADuringAIConflict = 200008;

		public const int Counter1DMADuringAOConflict = 200009;

		public const int StoppedBeforeDone = 200010;

		public const int RateViolatesSettlingTime = 200011;

		public const int RateViolatesMaxADCRate = 200012;

		public const int UserDefInfoStringTooLong = 200013;

		public const int TooManyInterruptsPerSecond = 200014;

		public const int PotentialGlitchDuringWrite = 200015;

		public const int DevNotSelfCalibratedWithDAQmx = 200016;

		public const int AISampRateTooLow = 200017;

		public const int AIConvRateTooLow = 200018;

		public const int ReadOffsetCoercion = 200019;

		public const int PretrigCoercion = 200020;

		public const int SampValCoercedToMax = 200021;

		public const int SampValCoercedToMin = 200022;

		public const int PropertyVersionNew = 200024;

		public const int UserDefinedInfoTooLong = 200025;

		public const int CAPIStringTruncatedToFitBuffer = 200026;

		public const int SampClkRateTooLow = 200027;

		public const int PossiblyInvalidCTRSampsInFiniteDMAAcq = 200028;

		public const int RISAcqCompletedSomeBinsNotFilled = 200029;

		public const int PXIDevTempExceedsMaxOpTemp = 200030;

		public const int OutputGainTooLowForRFFreq = 200031;

		public const int OutputGainTooHighForRFFreq = 200032;

		public const int MultipleWritesBetweenSampClks = 200033;

		public const int DeviceMayShutDownDueToHighTemp = 200034;

		public const int RateViolatesMinADCRate = 200035;

		public const int SampClkRateAboveDevSpecs = 200036;

		public const int COPrevDAQmxWriteSettingsOverwrittenForHWTimedSinglePoint = 200037;

		public const int LowpassFilterSettlingTimeExceedsUserTimeBetween2ADCConversions = 200038;

		public const int LowpassFilterSettlingTimeExceedsDriverTimeBetween2ADCConversions = 200039;

		public const int SampClkRateViolatesSettlingTimeForGen = 200040;

		public const int InvalidCalConstValueForAI = 200041;

		public const int InvalidCalConstValueForAO = 200042;

		public const int ChanCalExpired = 200043;

		public const int UnrecognizedEnumValueEncounteredInStorage = 200044;

		public const int TableCRCNotCorrect = 200045;

		public const int ExternalCRCNotCorrect = 200046;

		public const int SelfCalCRCNotCorrect = 200047;

		public const int DeviceSpecExceeded = 200048;

		public const int OnlyGainCalibrated = 200049;

		public const int ReversePowerProtectionActivated = 200050;

		public const int OverVoltageProtectionActivated = 200051;

		public const int BufferSizeNotMultipleOfSectorSize = 200052;

		public const int SampleRateMayCauseAcqToFail = 200053;

		public const int UserAreaCRCNotCorrect = 200054;

		public const int PowerUpInfoCRCNotCorrect = 200055;

		public const int ConnectionCountHasExceededRecommendedLimit = 200056;

		public const int NetworkDeviceAlreadyAdded = 200057;

		public const int AccessoryConnectionCountIsInvalid = 200058;

		public const int UnableToDisconnectPorts = 200059;

		public const int ReadRepeatedData = 200060;

		public const int PXI5600_NotConfigured = 200061;

		public const int PXI5661_IncorrectlyConfigured = 200062;

		public const int PXIe5601_NotConfigured = 200063;

		public const int PXIe5663_IncorrectlyConfigured = 200064;

		public const int PXIe5663E_IncorrectlyConfigured = 200065;

		public const int PXIe5603_NotConfigured = 200066;

		public const int PXIe5665_5603_IncorrectlyConfigured = 200067;

		public const int PXIe5667_5603_IncorrectlyConfigured = 200068;

		public const int PXIe5605_NotConfigured = 200069;

		public const int PXIe5665_5605_IncorrectlyConfigured = 200070;

		public const int PXIe5667_5605_IncorrectlyConfigured = 200071;

		public const int PXIe5606_NotConfigured = 200072;

		public const int PXIe5665_5606_IncorrectlyConfigured = 200073;

		public const int PXI5610_NotConfigured = 200074;

		public const int PXI5610_IncorrectlyConfigured = 200075;

		public const int PXIe5611_NotConfigured = 200076;

		public const int PXIe5611_IncorrectlyConfigured = 200077;

		public const int USBHotfixForDAQ = 200078;

		/// <summary>
		/// Declaration order does not follow numeric order here, since the 2098xx codes are
		/// interleaved with 200079. Lookups by value are unaffected because only the numbers
		/// matter.
		/// </summary>
		public const int ReadNotCompleteBeforeSampClk = 209800;

		public const int NoChangeSupersededByIdleBehavior = 200079;

		public const int WriteNotCompleteBeforeSampClk = 209801;

		public const int WaitForNextSampClkDetectedMissedSampClk = 209802;

		public const int OutputDataTransferConditionNotSupported = 209803;

		public const int TimestampMayBeInvalid = 209804;

		public const int FirstSampleTimestampInaccurate = 209805;
	}

	internal enum DataInterpretationMode
	{
		LowAndHigh = 10216,
		ValidAndInvalid = 10321
	}

	internal enum DataJustification
	{
		Right = 10279,
		Left = 10209
	}

	internal enum DataPosition
	{
		/// <summary>
		/// Only the first member is given a value and each later one adds one, so
		/// SampClkFallingEdge is 12473 and DelayFromSampClkFallingEdge is 12475. Inserting or
		/// reordering members would shift every value after the change.
		/// </summary>
		SampClkRisingEdge = 12472,
		SampClkFallingEdge,
		DelayFromSampClkRisingEdge,
		DelayFromSampClkFallingEdge
	}

	internal enum DataTransferActiveTransferMode
	{
		DMA = 10054,
		Interrupt = 10204,
		Polled = 10264,
		USBBulk = 12590
	}

	internal enum DeassertCondition
	{
		OnBoardMemoryMoreThanHalfFull = 10237,
		OnBoardMemoryFull = 10236,
		OnboardMemoryCustomThreshold = 12577
	}

	internal enum DebugPrivilegeLevel
	{
		/// <summary>
		/// No explicit values are given, so members run from 0 to 3 and
		/// default(DebugPrivilegeLevel), the value of an unset field, is None.
		/// </summary>
		None,
		Monitor,
		RevocableControl,
		IrrevocableControl
	}

	internal enum DeletionPolicy
	{
		/// <summary>
		/// Always, ForFVT and IfUnconfigured follow on as 16052, 16053 and 16054.
		/// </summary>
		Manual = 16051,
		Always,
		ForFVT,
		IfUnconfigured
	}

	internal enum DeviceDataRate
	{
		/// <summary>
		/// DDR follows on as 12560.
		/// </summary>
		SDR = 12559,
		DDR
	}

	internal enum DigitalComparison
	{
		Low = 10214,
		High = 10192,
		Ignore = 10196
	}

	internal enum DigitalDriveType
	{
		/// <summary>
		/// OpenCollector follows on as 12574.
		/// </summary>
		ActiveDrive = 12573,
		OpenCollector
	}

	internal enum DigitalLogicType
	{
		TTL = 10087,
		CMOS = 10048,
		ECL = 10056,
		CustomLogic = 10137
	}

	internal enum DigitalPatternCondition
	{
		PatternMatches = 10254,
		PatternDoesNotMatch = 10253
	}

	internal enum DigitalWidthUnits
	{
		SampleClockPeriods = 10286,
		Seconds = 10364,
		Ticks = 10304
	}

	internal enum DriverArch
	{
		Unknown = 16039,
		/// <summary>
		/// The members after Unknown take 16040, 16041 and 16042.
		/// </summary>
		MXDF,
		APAL,
		HID
	}

	internal enum EddyCurrentProxProbeSensitivityUnits
	{
		/// <summary>
		/// The four later members follow on as 14837 through 14840.
		/// </summary>
		EddyCurrentSensitivityUnitsmVoltsPerMil = 14836,
		EddyCurrentSensitivityUnitsVoltsPerMil,
		EddyCurrentSensitivityUnitsmVoltsPerMillimeter,
		EddyCurrentSensitivityUnitsVoltsPerMillimeter,
		EddyCurrentSensitivityUnitsmVoltsPerMicron
	}

	internal enum Edge
	{
		Rising = 10280,
		Falling = 10171,
		BothEdges = 11455
	}

	internal enum EdgeTriggerCondition
	{
		/// <summary>
		/// CrossHighThreshold and CrossBothThresholds follow on as 10470 and 10471.
		/// </summary>
		CrossLowThreshold = 10469,
		CrossHighThreshold,
		CrossBothThresholds
	}

	internal enum EncoderType
	{
		X1 = 10090,
		/// <summary>
		/// X2 and X4 follow on from X1 as 10091 and 10092; TwoPulseCounting breaks the run with its
		/// own value.
		/// </summary>
		X2,
		X4,
		TwoPulseCounting = 10313
	}

	internal enum EncoderZIndexPhase
	{
		/// <summary>
		/// The later phases follow on as 10041, 10042 and 10043.
		/// </summary>
		AhighBhigh = 10040,
		AhighBlow,
		AlowBhigh,
		AlowBlow
	}

	internal enum EndCalAction
	{
		/// <summary>
		/// Commit is 0 and thus the default value of this enum.
		/// </summary>
		Commit,
		Cancel
	}

	internal enum Environment
	{
		/// <summary>
		/// Within this namespace, the name Environment resolves to this enum ahead of
		/// System.Environment imported by the using directive, so code here must write the System
		/// type in full. Unknown is 0, so an unset field reads as Unknown.
		/// </summary>
		Unknown,
		UserMode,
		KernelMode,
		SingleMode
	}

	internal enum EventType
	{
		/// <summary>
		/// There are two separate runs here. The first pair takes 12580 and 12581, then Signal
		/// restarts at 12575 so DoneStatus is 12576.
		/// </summary>
		EveryNSamplesAcqIntoBuffer = 12580,
		EveryNSamplesTransferredFromBuffer,
		Signal = 12575,
		DoneStatus
	}

	internal enum ExcitationDCorAC
	{
		UseDC = 10050,
		UseAC = 10045
	}

	internal enum ExcitationIdleOutputBehavior
	{
		ZeroVoltsOrAmperes = 12526,
		MaintainExistingValue = 12528
	}

	internal enum ExcitationSource
	{
		/// <summary>
		/// None shares 10230 with GpsSignalType.None and HsdCalSignalWaveform.None.
		/// </summary>
		Internal = 10200,
		External = 10167,
		None = 10230
	}

	internal enum ExcitationVoltageOrCurrent
	{
		UseVoltage = 10322,
		UseCurrent = 10134
	}

	internal enum ExportAction
	{
		Pulse = 10265,
		Toggle = 10307,
		Level = 10210,
		Interlocked = 12549
	}

	internal enum ExportMode
	{
		/// <summary>
		/// Inverted and Delayed follow on as 12477 and 12478.
		/// </summary>
		NonInverted = 12476,
		Inverted,
		Delayed
	}

	internal enum FileFormat
	{
		/// <summary>
		/// INI is 0 and so the default value.
		/// </summary>
		INI,
		TabDelimited,
		JSON
	}

	internal enum FilterResponse
	{
		/// <summary>
		/// HardwareDefined shares 10191 with FilterType.HardwareDefined, so a value cast between
		/// the two enums keeps that member. Other names differ in value, such as Butterworth, which
		/// is 16076 here and 10365 in FilterType.
		/// </summary>
		Brickwall = 16155,
		Comb = 16152,
		Bessel = 16153,
		ConstantGroupDelay = 16075,
		Butterworth = 16076,
		Elliptical = 16077,
		HardwareDefined = 10191
	}

	internal enum FilterType
	{
		HardwareDefined = 10191,
		Butterworth = 10365,
		Bessel = 10366,
		Chebyscheff = 10367,
		Elliptical = 10368,
		Lowpass = 16071,
		Highpass = 16072,
		Bandpass = 16073,
		Notch = 16074,
		/// <summary>
		/// Custom reuses 10137, the value of DigitalLogicType.CustomLogic.
		/// </summary>
		Custom = 10137
	}

	internal enum FirstSampleTimingType
	{
		ExternalDigitalClock = 10114,
		Immediate = 10198,
		Software = 10369,
		SameAsOtherSamples = 10370
	}

	internal enum ForceIEPESensorSensitivityUnits
	{
		mVoltsPerPound = 15892,
		mVoltsPerNewton = 15891
	}

	internal enum ForceUnits
	{
		Newtons = 15875,
		/// <summary>
		/// Pounds and KilogramForce follow Newtons as 15876 and 15877. FromCustomScale uses 10065,
		/// the same as FrequencyUnits.FromCustomScale.
		/// </summary>
		Pounds,
		KilogramForce,
		FromCustomScale = 10065
	}

	internal enum FrequencyUnits
	{
		MicroHz = 10371,
		MilliHz = 10372,
		Hz = 10373,
		KiloHz = 10374,
		MegaHz = 10375,
		GigaHz = 10376,
		/// <summary>
		/// Ticks is 10304, matching DigitalWidthUnits.Ticks.
		/// </summary>
		Ticks = 10304,
		FromCustomScale = 10065
	}

	internal enum FuncGenType
	{
		Sine = 14751,
		Triangle = 14752,
		Square = 14753,
		Sawtooth = 14754
	}

	internal enum GainUnits
	{
		Ratio = 10316,
		Decibels = 10138
	}

	internal enum GpsSignalType
	{
		IRIGB = 10070,
		PPS = 10080,
		None = 10230
	}

	internal enum HandshakeProtocol
	{
		HandshakeProtocol8255 = 10037,
		/// <summary>
		/// HandshakeProtocol8255Emulation follows on as 10038; the rest are given outright.
		/// </summary>
		HandshakeProtocol8255Emulation,
		LongPulse = 10213,
		LeadingEdge = 10207,
		TrailingEdge = 10308,
		LevelAcknowledgeHandshake = 10211,
		Burst = 10111
	}

	internal enum HandshakeStartCondition
	{
		/// <summary>
		/// Immediate shares 10198 with FirstSampleTimingType.Immediate, and
		/// WaitForHandshakeTriggerDeassert follows on as 12551.
		/// </summary>
		Immediate = 10198,
		WaitForHandshakeTriggerAssert = 12550,
		WaitForHandshakeTriggerDeassert
	}

	internal enum HardwareState
	{
		/// <summary>
		/// States are spaced 100 apart, with HardwareError at 1000. Idle is 0 and so the default
		/// value.
		/// </summary>
		Idle = 0,
		WaitingForStartTrigger = 100,
		Running = 200,
		WaitingForReferenceTrigger = 300,
		Paused = 400,
		WaitingForAdvanceTrigger = 500,
		Done = 600,
		HardwareError = 1000
	}

	internal enum HsdAcquisitionType
	{
		/// <summary>
		/// DDC, FlexRes, LowRes and PeakDetect follow on as 10460 through 10463.
		/// </summary>
		Normal = 10459,
		DDC,
		FlexRes,
		LowRes,
		PeakDetect
	}

	internal enum HsdCalSignalWaveform
	{
		None = 10230,
		Positive = 10262,
		Negative = 10226,
		/// <summary>
		/// DC shares 10050 with ExcitationDCorAC.UseDC.
		/// </summary>
		DC = 10050,
		NormalTestTone = 10472,
		/// <summary>
		/// Ground, PXIClock and SmallTestTone follow NormalTestTone as 10473, 10474 and 10475.
		/// </summary>
		Ground,
		PXIClock,
		SmallTestTone
	}

	internal enum HsdRISMethod
	{
		ExactNumAverages = 10057,
		MinNumAverages = 10076,
		AllowIncomplete = 12468,
		Interpolate = 12469,
		CubicSpline = 10478,
		/// <summary>
		/// LimitedBinWidth follows CubicSpline as 10479.
		/// </summary>
		LimitedBinWidth
	}

	internal enum HsdRISThreadUsage
	{
		/// <summary>
		/// OneThread and MultipleThreads follow on as 10467 and 10468.
		/// </summary>
		NoThreads = 10466,
		OneThread,
		MultipleThreads
	}
}
