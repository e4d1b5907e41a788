/*
 * Declares internal int-backed enumerations whose members carry explicit numeric codes, plus one
 * two-field struct. Many codes recur across types under the same member name, such as
 * FromCustomScale = 10065 and None = 10230, so casting one such enum to another through int keeps
 * the like-named member. Changing a code in one type breaks that match with the others. Three
 * types carry the Flags attribute and have power-of-two members meant to be combined. A few enums
 * take implicit values, which shift if their members are reordered or a member is inserted.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// No member is zero, so default(OutputDataTransferCondition), or an unassigned field of this
	/// type, holds 0, which matches no named member; the same holds for every enum here whose
	/// members all have nonzero codes.
	/// </summary>
	internal enum OutputDataTransferCondition : int
	{
		OnBoardMemoryEmpty = 10235,
		OnBoardMemoryHalfFullOrLess = 10239,
		OnBoardMemoryNotFull = 10242
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Has the same codes as OutputTermCfgWithDefault, so an int cast between them keeps the member
	/// even though Rse and RSE differ in case; a name-based conversion such as Enum.Parse without
	/// ignoreCase would not match those two.
	/// </summary>
	internal enum OutputTermCfg : int
	{
		Rse = 10083,
		Differential = 10106,
		Pseudodifferential = 12529
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum OutputTermCfgWithDefault : int
	{
		/// <summary>
		/// -1 lies outside every code in OutputTermCfg, so casting Default to that type yields an
		/// unnamed value, and Enum.IsDefined returns false for it.
		/// </summary>
		Default = -1,
		RSE = 10083,
		Differential = 10106,
		Pseudodifferential = 12529
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum OverflowBehavior : int
	{
		/// <summary>
		/// 15862 is also SyncUnlockBehavior.StopTaskAndError, so an int cast between the two enums
		/// maps this member onto that one.
		/// </summary>
		StopTaskAndError = 15862,
		IgnoreOverruns = 15863
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum OverwriteMode1 : int
	{
		OverwriteUnreadSamples = 10252,
		DoNotOverwriteUnreadSamples = 10159
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum Polarity2 : int
	{
		ActiveHigh = 10095,
		ActiveLow = 10096
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum PowerUpChannelType : int
	{
		/// <summary>
		/// No explicit codes, so the members take 0, 1 and 2 in declaration order, and
		/// ChannelVoltage is the default value; reordering members changes the stored numbers.
		/// </summary>
		ChannelVoltage,
		ChannelCurrent,
		ChannelHighImpedance
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum PowerUpStates : int
	{
		/// <summary>
		/// High and Low share their codes, 10192 and 10214, with WatchdogCOExpirState, so the two
		/// enums convert by int cast for these members.
		/// </summary>
		High = 10192,
		Low = 10214,
		Tristate = 10310
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum PressureUnits : int
	{
		Pascals = 10081,
		PoundsPerSquareInch = 15879,
		Bar = 15880,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum PullUpPullDownStates : int
	{
		PullUp = 15950,
		PullDown = 15951
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum RTDType1 : int
	{
		Pt3750 = 12481,
		Pt3851 = 10071,
		Pt3911 = 12482,
		Pt3916 = 10069,
		Pt3920 = 10053,
		Pt3928 = 12483,
		Custom = 10137
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum RVDTSensitivityUnits1 : int
	{
		MillivoltsPerVoltPerDegree = 12507,
		MillivoltsPerVoltPerRadian = 12508
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum RawDataCompressionType : int
	{
		None = 10230,
		LosslessPacking = 12555,
		LossyLsbRemoval = 12556
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ReadRelativeTo : int
	{
		FirstSample = 10424,
		CurrentReadPosition = 10425,
		ReferenceTrigger = 10426,
		/// <summary>
		/// Implicitly one more than the member before: FirstPretriggerSample is 10427 and
		/// MostRecentSample is 10428, so inserting a member after ReferenceTrigger would shift both
		/// codes.
		/// </summary>
		FirstPretriggerSample,
		MostRecentSample
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum RegenerationMode1 : int
	{
		AllowRegeneration = 10097,
		DoNotAllowRegeneration = 10158
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum RelayPos : int
	{
		Open = 10437,
		Closed = 10438
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Each code equals the wire count, for example ThreeWire is 3, so (int)value gives the number
	/// of wires directly; no member is 0.
	/// </summary>
	internal enum ResistanceConfiguration : int
	{
		TwoWire = 2,
		ThreeWire = 3,
		FourWire = 4
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ResistanceUnits1 : int
	{
		Ohms = 10384,
		FromCustomScale = 10065,
		FromTeds = 12516
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ResistanceUnits2 : int
	{
		Ohms = 10384,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ResolutionType1 : int
	{
		Bits = 10109
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SCXI1124Range : int
	{
		SCXI1124Range0to1V = 14629,
		SCXI1124Range0to5V = 14630,
		SCXI1124Range0to10V = 14631,
		SCXI1124RangeNeg1to1V = 14632,
		SCXI1124RangeNeg5to5V = 14633,
		SCXI1124RangeNeg10to10V = 14634,
		SCXI1124Range0to20mA = 14635
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SampClkOverrunBehavior : int
	{
		RepeatedData = 16062,
		SentinelValue = 16063
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SampleClockActiveOrInactiveEdgeSelection : int
	{
		ActiveEdge = 14617,
		InactiveEdge = 14618
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SampleInputDataWhen : int
	{
		HandshakeTriggerAsserts = 12552,
		HandshakeTriggerDeasserts = 12553
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Codes do not follow declaration order, for example Handshake (10389) is below BurstHandshake
	/// (12548), so &lt; and &gt; comparisons do not follow the listed order.
	/// </summary>
	internal enum SampleTimingType : int
	{
		SampleClock = 10388,
		BurstHandshake = 12548,
		Handshake = 10389,
		Implicit = 10451,
		OnDemand = 10390,
		ChangeDetection = 12504,
		PipelinedSampleClock = 14668
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Flags with members 1, 2 and 4, so options can be ORed together: Overwrite |
	/// AllowInteractiveDeletion is 5, and a mask test or HasFlag picks each option out; 0 means no
	/// option set but has no name.
	/// </summary>
	[System.Flags]
	internal enum Save : int
	{
		Overwrite = 1,
		AllowInteractiveEditing = 2,
		AllowInteractiveDeletion = 4
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ScaleType : int
	{
		Linear = 10447,
		MapRanges = 10448,
		Polynomial = 10449,
		Table = 10450
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Subset of ScaleType with the same Polynomial and Table codes, so casts between them keep
	/// those members; Linear and MapRanges have no counterpart here, and TwoPointLinear (15898)
	/// exists only in ScaleType4.
	/// </summary>
	internal enum ScaleType2 : int
	{
		Polynomial = 10449,
		Table = 10450
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ScaleType3 : int
	{
		Polynomial = 10449,
		Table = 10450,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ScaleType4 : int
	{
		None = 10230,
		TwoPointLinear = 15898,
		Table = 10450,
		Polynomial = 10449
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum Sense : int
	{
		Local = 16095,
		Remote = 16096
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SensorPowerCfg : int
	{
		NoChange = 10160,
		Enabled = 16145,
		Disabled = 16146
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SensorPowerType : int
	{
		DC = 10050,
		AC = 10045,
		BipolarDC = 16147
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ShuntCalSelect : int
	{
		A = 12513,
		B = 12514,
		/// <summary>
		/// AAndB exists only here; ShuntCalSelect0 and ShuntResistorSelect share the A and B codes,
		/// so casting AAndB into either of those gives an undefined value.
		/// </summary>
		AAndB = 12515
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ShuntCalSelect0 : int
	{
		A = 12513,
		B = 12514
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ShuntElementLocation : int
	{
		R1 = 12465,
		R2 = 12466,
		R3 = 12467,
		R4 = 14813,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ShuntElementLocation0 : int
	{
		R3 = 12467,
		R4 = 14813,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ShuntElementLocation1 : int
	{
		R1 = 12465,
		R2 = 12466,
		R3 = 12467,
		R4 = 14813
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ShuntResistorSelect : int
	{
		A = 12513,
		B = 12514
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum Signal2 : int
	{
		SampleCompleteEvent = 12530,
		CounterOutputEvent = 12494,
		ChangeDetectionEvent = 12511,
		SampleClock = 12487
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SignalModifiers : int
	{
		/// <summary>
		/// Implicit codes make DoNotInvertPolarity 0, which is also the value of an unassigned
		/// field of this type.
		/// </summary>
		DoNotInvertPolarity,
		InvertPolarity
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum Slope1 : int
	{
		Rising = 10280,
		Falling = 10171
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SoftwareTrigger : int
	{
		/// <summary>
		/// 12488 is also TriggerUsage.Advance, so an int cast between these two enums maps this
		/// member onto that one.
		/// </summary>
		AdvanceTrigger = 12488
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SoundPressureUnits1 : int
	{
		Pascals = 10081,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SourceSelection : int
	{
		Internal = 10200,
		External = 10167
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum StrainGageBridgeType1 : int
	{
		FullBridgeI = 10183,
		FullBridgeII = 10184,
		FullBridgeIII = 10185,
		HalfBridgeI = 10188,
		HalfBridgeII = 10189,
		QuarterBridgeI = 10271,
		QuarterBridgeII = 10272
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum StrainGageRosetteMeasurementType : int
	{
		PrincipalStrain1 = 15971,
		PrincipalStrain2 = 15972,
		PrincipalStrainAngle = 15973,
		CartesianStrainX = 15974,
		CartesianStrainY = 15975,
		CartesianShearStrainXY = 15976,
		MaximumShearStrain = 15977,
		MaximumShearStrainAngle = 15978
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum StrainGageRosetteType : int
	{
		Rectangular = 15968,
		Delta = 15969,
		Tee = 15970
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum StrainUnits1 : int
	{
		Strain = 10299,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SwitchPathStatus : int
	{
		PathAvailable = 10431,
		PathAlreadyExists = 10432,
		PathUnsupported = 10433,
		ChannelInUse = 10434,
		SourceChannelConflict = 10435,
		ChannelReservedForRouting = 10436
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SwitchScanRepeatMode : int
	{
		Finite = 10172,
		Continuous = 10117
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SwitchUsageTypes : int
	{
		Source = 10439,
		Load = 10440,
		ReservedForRouting = 10441
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SyncPulseType : int
	{
		Onboard = 16128,
		DigitalEdge = 10150,
		Time = 15996
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SyncType : int
	{
		None = 10230,
		Master = 15888,
		Slave = 15889
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum SyncUnlockBehavior : int
	{
		StopTaskAndError = 15862,
		IgnoreLostSynchronizationLock = 16129
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TEDSUnits : int
	{
		FromCustomScale = 10065,
		FromTeds = 12516
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TaskMode : int
	{
		/// <summary>
		/// Implicit codes 0 through 6; TaskVerify through TaskAbort (2 to 6) equal the like-named
		/// TaskState1 codes, so an int cast maps TaskState1.Commit (3) to TaskCommit, while
		/// TaskStart (0) and TaskStop (1) have no counterpart there.
		/// </summary>
		TaskStart,
		TaskStop,
		TaskVerify,
		TaskCommit,
		TaskReserve,
		TaskUnreserve,
		TaskAbort
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TaskState1 : int
	{
		Verify = 2,
		Reserve = 4,
		/// <summary>
		/// Commit (3) is listed after Reserve (4); because every code is explicit, listing order
		/// has no effect on the values.
		/// </summary>
		Commit = 3,
		Unreserve = 5,
		Abort = 6
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TaskStringFormat : int
	{
		/// <summary>
		/// INI takes the implicit code 0 and is therefore the default value of this type.
		/// </summary>
		INI,
		TabDelimited,
		JSON
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TemperatureUnits : int
	{
		DegreesC = 10143,
		DegreesF = 10144,
		Kelvins = 10325,
		DegreesR = 10145
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TemperatureUnits1 : int
	{
		DegreesC = 10143,
		DegreesF = 10144,
		Kelvins = 10325,
		DegreesR = 10145,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	[System.Flags]
	internal enum TermCfg : int
	{
		/// <summary>
		/// These are bit values, unlike OutputTermCfg: RSE is 1 and Diff is 4 here, not 10083 and
		/// 10106, so a set such as RSE | Diff (5) cannot be cast to OutputTermCfg and needs an
		/// explicit per-member mapping.
		/// </summary>
		RSE = 1,
		NRSE = 2,
		Diff = 4,
		PseudoDIFF = 8
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum ThermocoupleType1 : int
	{
		J = 10072,
		K = 10073,
		N = 10077,
		R = 10082,
		S = 10085,
		T = 10086,
		B = 10047,
		E = 10055
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TimeUnits : int
	{
		Seconds = 10364,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TimeUnits2 : int
	{
		Seconds = 10364
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TimeUnits3 : int
	{
		Seconds = 10364,
		Ticks = 10304,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum Timescale2 : int
	{
		HostTime = 16126,
		IODeviceTime = 16127
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TimestampEvent : int
	{
		StartTrigger = 12491,
		ReferenceTrigger = 12490,
		ArmStartTrigger = 14641,
		FirstSample = 16130
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TimingSourceType : int
	{
		Frequency = 12532,
		DigitalChangeDetection = 12533,
		DigitalEdgeusingCounter = 12534,
		SignalFromTask = 12535
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TorqueUnits : int
	{
		NewtonMeters = 15881,
		InchOunces = 15882,
		InchPounds = 15883,
		FootPounds = 15884,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Same codes as TorqueUnits without FromCustomScale; the listing order differs, but explicit
	/// codes keep int casts between the two aligned.
	/// </summary>
	internal enum TorqueUnits0 : int
	{
		NewtonMeters = 15881,
		FootPounds = 15884,
		InchPounds = 15883,
		InchOunces = 15882
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TriggerType10 : int
	{
		AnalogEdge = 10099,
		AnalogMultiEdge = 16108,
		DigitalEdge = 10150,
		DigitalPattern = 10398,
		AnalogWindow = 10103,
		Time = 15996,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TriggerType4 : int
	{
		DigitalEdge = 10150,
		Time = 15996,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TriggerType5 : int
	{
		DigitalEdge = 10150,
		Software = 10292,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TriggerType6 : int
	{
		AnalogLevel = 10101,
		AnalogWindow = 10103,
		DigitalLevel = 10152,
		DigitalPattern = 10398,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Same members and codes as TriggerType10, so the two types cast into each other without loss.
	/// </summary>
	internal enum TriggerType8 : int
	{
		AnalogEdge = 10099,
		AnalogMultiEdge = 16108,
		DigitalEdge = 10150,
		DigitalPattern = 10398,
		AnalogWindow = 10103,
		Time = 15996,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TriggerType9 : int
	{
		Interlocked = 12549,
		None = 10230
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum TriggerUsage : int
	{
		Advance = 12488,
		Pause = 12489,
		Reference = 12490,
		Start = 12491,
		Handshake = 10389,
		ArmStart = 14641
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Flag bits 1 to 32 are unrelated to TriggerUsage's codes: Start is 8 here but 12491 there, so
	/// conversion needs a per-member mapping; a combined set such as Start | Reference is 12.
	/// </summary>
	[System.Flags]
	internal enum TriggerUsageTypes : int
	{
		Advance = 1,
		Pause = 2,
		Reference = 4,
		Start = 8,
		Handshake = 16,
		ArmStart = 32
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum UnderflowBehavior : int
	{
		HaltOutputAndError = 14615,
		PauseUntilDataAvailable = 14616
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Reuses codes from the narrower unit enums, for example Volts 10348 as in VoltageUnits1 and
	/// Pascals 10081 as in PressureUnits, so those members keep their names when cast here;
	/// FromCustomScale (10065) has no member in this type.
	/// </summary>
	internal enum UnitsPreScaled : int
	{
		Volts = 10348,
		Amps = 10342,
		DegreesF = 10144,
		DegreesC = 10143,
		DegreesR = 10145,
		Kelvins = 10325,
		Strain = 10299,
		Ohms = 10384,
		Hertz = 10373,
		Seconds = 10364,
		Meters = 10219,
		Inches = 10379,
		Degrees = 10146,
		Radians = 10273,
		Ticks = 10304,
		RPM = 16080,
		RadiansPerSecond = 16081,
		DegreesPerSecond = 16082,
		G = 10186,
		MetersPerSecondSquared = 12470,
		InchesPerSecondSquared = 12471,
		MetersPerSecond = 15959,
		InchesPerSecond = 15960,
		Pascals = 10081,
		Newtons = 15875,
		Pounds = 15876,
		KilogramForce = 15877,
		PoundsPerSquareInch = 15879,
		Bar = 15880,
		NewtonMeters = 15881,
		InchOunces = 15882,
		InchPounds = 15883,
		FootPounds = 15884,
		VoltsPerVolt = 15896,
		MillivoltsPerVolt = 15897,
		Coulombs = 16102,
		PicoCoulombs = 16103,
		FromTeds = 12516
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum VelocityIEPESensorSensitivityUnits : int
	{
		MillivoltsPerMillimeterPerSecond = 15963,
		MillivoltsPerInchPerSecond = 15964
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum VelocityUnits : int
	{
		MetersPerSecond = 15959,
		InchesPerSecond = 15960,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum VoltageUnits1 : int
	{
		Volts = 10348,
		FromCustomScale = 10065,
		FromTeds = 12516
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum VoltageUnits2 : int
	{
		Volts = 10348,
		FromCustomScale = 10065
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WDTTaskAction : int
	{
		/// <summary>
		/// Same implicit codes as WatchdogTaskAction: ResetTimer is 0 and ClearExpiration is 1, so
		/// ResetTimer is the default value.
		/// </summary>
		ResetTimer,
		ClearExpiration
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WaitMode : int
	{
		WaitForInterrupt = 12523,
		Poll = 12524,
		Yield = 12525,
		Sleep = 12547
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// WaitMode2, WaitMode3 and WaitMode4 are subsets of WaitMode with the same codes, so each of
	/// their members casts to the like-named WaitMode member; the reverse cast gives an undefined
	/// value where a subset lacks the member, such as WaitForInterrupt into WaitMode2.
	/// </summary>
	internal enum WaitMode2 : int
	{
		Poll = 12524,
		Yield = 12525,
		Sleep = 12547
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WaitMode3 : int
	{
		WaitForInterrupt = 12523,
		Poll = 12524,
		Yield = 12525
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WaitMode4 : int
	{
		WaitForInterrupt = 12523,
		Poll = 12524
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WatchdogAOExpirState : int
	{
		Voltage = 10322,
		Current = 10134,
		/// <summary>
		/// NoChange (10160) shares its code with SensorPowerCfg and WatchdogCOExpirState.
		/// </summary>
		NoChange = 10160
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WatchdogCOExpirState : int
	{
		Low = 10214,
		High = 10192,
		NoChange = 10160
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WatchdogTaskAction : int
	{
		ResetTimer,
		ClearExpiration
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// A mutable value type with two public 64-bit fields; assigning or passing it copies both, so
	/// a change to a copy leaves the source unchanged, and default(Waveform) has both fields at 0.
	/// </summary>
	internal struct Waveform
	{
		#region Public Fields

		public long t0;
		public long dt;

		#endregion
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WaveformAttributes : int
	{
		Samples = 10287,
		SamplesAndTiming = 10140,
		SamplesTimingAndAttributes = 10141
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WindowTriggerCondition1 : int
	{
		EnteringWindow = 10163,
		LeavingWindow = 10208
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WindowTriggerCondition2 : int
	{
		InsideWindow = 10199,
		OutsideWindow = 10251
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WriteBasicTEDSOptions : int
	{
		WriteToEEPROM = 12538,
		WriteToPROM = 12539,
		DoNotWrite = 12540
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	internal enum WriteRelativeTo : int
	{
		/// <summary>
		/// FirstSample shares 10424 with ReadRelativeTo.FirstSample, but CurrentWritePosition
		/// (10430) has no ReadRelativeTo counterpart.
		/// </summary>
		FirstSample = 10424,
		CurrentWritePosition = 10430
	}
}
namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Has the same codes as TimestampEvent, whose name differs only in case; C# treats the two as
	/// separate types, and FirstSampleTimestamp here carries the code of TimestampEvent.FirstSample
	/// (16130).
	/// </summary>
	internal enum timestampEvent : int
	{
		StartTrigger = 12491,
		ReferenceTrigger = 12490,
		ArmStartTrigger = 14641,
		FirstSampleTimestamp = 16130
	}
}
