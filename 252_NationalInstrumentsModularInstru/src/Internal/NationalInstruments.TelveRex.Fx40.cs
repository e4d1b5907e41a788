/*
 * Names the numeric and text codes used for oscilloscope settings. ScopeValueConstants lists the
 * values a setting can take. ScopePropertyId lists the ids of the settings themselves.
 * ScopeSoftwareTriggerType repeats the four software trigger codes as a typed enum. PrivilegeLevel
 * is a public enum of access levels that is kept out of designer and code-completion lists; the
 * using directive supplies those two attributes. Nothing here runs, so correctness rests on each
 * number being exact. ScopeValueConstants.None, Monitor, RevokableControl and NonRevokableControl
 * carry the same values 0 to 3 as the PrivilegeLevel members.
 */
using System.ComponentModel;
namespace NationalInstruments.ModularInstruments.TelveRex.Internal
{
	/// <summary>
	/// Every member is const, so the compiler copies each value into every place it is used;
	/// because the class is internal, all of those places are in the same assembly and pick up a
	/// change on rebuild. Numbers repeat across groups: 1 is EdgeTrigger, NoTriggerMod, Positive,
	/// TvPositive, GlitchLessThan and WidthWithin, among others. A bare value read back cannot be
	/// mapped to a single name without knowing which group it belongs to.
	/// </summary>
	internal static class ScopeValueConstants
	{
		/// <summary>
		/// The RIS method codes are 1, 2, 3 and 5, with no member at 4, so a check written as the
		/// range 1 to 5 would also accept a value this group does not name.
		/// </summary>
		internal const int RisExactNumAverages = 1;
		internal const int RisMinNumAverages = 2;
		internal const int RisIncomplete = 3;
		internal const int RisLimitedBinWidth = 5;
		/// <summary>
		/// These use the same numbers 0 to 3, in the same order, as ScopeSoftwareTriggerType, so
		/// casting between that enum and these ints keeps the meaning.
		/// </summary>
		internal const int SoftwareTriggerStart = 0;
		internal const int SoftwareTriggerArmReference = 1;
		internal const int SoftwareTriggerReference = 2;
		internal const int SoftwareTriggerAdvance = 3;
		/// <summary>
		/// Coupling codes run from 0 to 2 with Ac at 0, not Dc.
		/// </summary>
		internal const int Ac = 0;
		internal const int Dc = 1;
		internal const int Gnd = 2;
		/// <summary>
		/// Bandwidth values are in hertz, so 2.0E+07 is 20,000,000. The values -1.0 and 0.0 name
		/// the full and device-default choices rather than real frequencies. Because -1.0 is the
		/// smallest, taking a plain numeric minimum over several settings would pick Full. The
		/// max-input-frequency pair repeats the same two frequencies, which matches
		/// ScopePropertyId, where Bandwidth and MaxInputFrequency share one id.
		/// </summary>
		internal const double BandwidthFull = -1.0;
		internal const double BandwidthDeviceDefault = 0.0;
		internal const double NI20MhzBandwidth = 2.0E+07;
		internal const double NI100MhzBandwidth = 1.0E+08;
		internal const double NI20MhzMaxInputFrequency = 2.0E+07;
		internal const double NI100MhzMaxInputFrequency = 1.0E+08;
		/// <summary>
		/// Impedances are in ohms, and 1.0E+06 is 1,000,000.
		/// </summary>
		internal const double NI50Ohms = 50.0;
		internal const double NI75Ohms = 75.0;
		internal const double NI1MegOhm = 1.0E+06;
		/// <summary>
		/// The trigger types fall into two blocks that do not overlap, 1 to 6 and 1001 to 1004, and
		/// they are declared out of value order. For example, WidthTrigger (2) is declared after
		/// TvTrigger (5).
		/// </summary>
		internal const int EdgeTrigger = 1;
		internal const int HysteresisTrigger = 1001;
		internal const int DigitalTrigger = 1002;
		internal const int WindowTrigger = 1003;
		internal const int SoftwareTrigger = 1004;
		internal const int TvTrigger = 5;
		internal const int GlitchTrigger = 4;
		internal const int WidthTrigger = 2;
		internal const int RuntTrigger = 3;
		internal const int ImmediateTrigger = 6;
		/// <summary>
		/// Sources and terminals are strings, not ints, so they match only by exact text, including
		/// case and underscores. A mistyped string still compiles, and nothing in these
		/// declarations catches it.
		/// </summary>
		internal const string Immediate = "VAL_IMMEDIATE";
		internal const string External = "VAL_EXTERNAL";
		internal const string SwTrigFunc = "VAL_SW_TRIG_FUNC";
		internal const string Ttl0 = "VAL_TTL0";
		internal const string Ttl1 = "VAL_TTL1";
		internal const string Ttl2 = "VAL_TTL2";
		internal const string Ttl3 = "VAL_TTL3";
		internal const string Ttl4 = "VAL_TTL4";
		internal const string Ttl5 = "VAL_TTL5";
		internal const string Ttl6 = "VAL_TTL6";
		internal const string Ttl7 = "VAL_TTL7";
		internal const string Ecl0 = "VAL_ECL0";
		internal const string Ecl1 = "VAL_ECL1";
		internal const string PxiStar = "VAL_PXI_STAR";
		internal const string Rtsi0 = "VAL_RTSI_0";
		internal const string Rtsi1 = "VAL_RTSI_1";
		internal const string Rtsi2 = "VAL_RTSI_2";
		internal const string Rtsi3 = "VAL_RTSI_3";
		internal const string Rtsi4 = "VAL_RTSI_4";
		internal const string Rtsi5 = "VAL_RTSI_5";
		internal const string Rtsi6 = "VAL_RTSI_6";
		internal const string Rtsi7 = "VAL_RTSI_7";
		internal const string Pfi0 = "VAL_PFI_0";
		internal const string Pfi1 = "VAL_PFI_1";
		internal const string Pfi2 = "VAL_PFI_2";
		internal const string Pfi3 = "VAL_PFI_3";
		internal const string Pfi4 = "VAL_PFI_4";
		internal const string Pfi5 = "VAL_PFI_5";
		internal const string Pfi6 = "VAL_PFI_6";
		internal const string Pfi7 = "VAL_PFI_7";
		/// <summary>
		/// The auxiliary PFI names follow the same 0 to 7 pattern as the plain PFI names above,
		/// with an AUX_0 part added to each string.
		/// </summary>
		internal const string Aux0Pfi0 = "VAL_AUX_0_PFI_0";
		internal const string Aux0Pfi1 = "VAL_AUX_0_PFI_1";
		internal const string Aux0Pfi2 = "VAL_AUX_0_PFI_2";
		internal const string Aux0Pfi3 = "VAL_AUX_0_PFI_3";
		internal const string Aux0Pfi4 = "VAL_AUX_0_PFI_4";
		internal const string Aux0Pfi5 = "VAL_AUX_0_PFI_5";
		internal const string Aux0Pfi6 = "VAL_AUX_0_PFI_6";
		internal const string Aux0Pfi7 = "VAL_AUX_0_PFI_7";
		/// <summary>
		/// These five values are not consecutive (388, 477, 481, 482 and 483) and bear no relation
		/// to the small numbers around them. Each one has to be copied exactly rather than worked
		/// out from another.
		/// </summary>
		internal const int ReadPointer = 388;
		internal const int Pretrigger = 477;
		internal const int Now = 481;
		internal const int Start = 482;
		internal const int Trigger = 483;
		/// <summary>
		/// The trigger modifier codes start at 1, and 0 has no name in this group.
		/// </summary>
		internal const int NoTriggerMod = 1;
		internal const int Auto = 2;
		internal const int AutoLevel = 3;
		/// <summary>
		/// HfReject is 3, the same value as AutoLevel directly above and as RisIncomplete, so only
		/// the setting it is used with tells these apart.
		/// </summary>
		internal const int HfReject = 3;
		internal const int LfReject = 4;
		internal const int AcPlusHfReject = 1001;
		/// <summary>
		/// Slope uses 0 for Negative and 1 for Positive, with SlopeEither at 3. The TV, glitch,
		/// width and runt polarity groups below use 2 for negative instead. Passing Negative (0)
		/// where one of those polarities is expected gives a number that none of those groups
		/// names.
		/// </summary>
		internal const int Positive = 1;
		internal const int Negative = 0;
		internal const int SlopeEither = 3;
		/// <summary>
		/// Normal is 0, while the two other choices sit at 1001 and 1002.
		/// </summary>
		internal const int Normal = 0;
		internal const int Flexres = 1001;
		internal const int Ddc = 1002;
		internal const int NoInterpolation = 1;
		internal const int SineX = 2;
		internal const int Linear = 3;
		/// <summary>
		/// Ntsc, Pal and Secam are 1 to 3, and the remaining formats start at 1001. From 1010 the
		/// formats are grouped in tens by line count: 480 lines at 101x, 576 at 102x, 720 at 103x
		/// and 1080 at 104x. For example, NI720P5994FramesPerSecond is 1032.
		/// </summary>
		internal const int Ntsc = 1;
		internal const int Pal = 2;
		internal const int Secam = 3;
		internal const int MPal = 1001;
		internal const int NI480I5994FieldsPerSecond = 1010;
		internal const int NI480I60FieldsPerSecond = 1011;
		internal const int NI480P5994FramesPerSecond = 1015;
		internal const int NI480P60FramesPerSecond = 1016;
		internal const int NI576I50FieldsPerSecond = 1020;
		internal const int NI576P50FramesPerSecond = 1025;
		internal const int NI720P50FramesPerSecond = 1031;
		internal const int NI720P5994FramesPerSecond = 1032;
		internal const int NI720P60FramesPerSecond = 1033;
		internal const int NI1080I50FieldsPerSecond = 1040;
		internal const int NI1080I5994FieldsPerSecond = 1041;
		internal const int NI1080I60FieldsPerSecond = 1042;
		internal const int NI1080P24FramesPerSecond = 1045;
		internal const int TvPositive = 1;
		internal const int TvNegative = 2;
		internal const int TvEventField1 = 1;
		internal const int TvEventField2 = 2;
		internal const int TvEventAnyField = 3;
		internal const int TvEventAnyLine = 4;
		internal const int TvEventLineNumber = 5;
		/// <summary>
		/// GlitchGreaterThan (2) is declared before GlitchLessThan (1), so declaration order here
		/// is not value order.
		/// </summary>
		internal const int GlitchGreaterThan = 2;
		internal const int GlitchLessThan = 1;
		internal const int GlitchPositive = 1;
		internal const int GlitchNegative = 2;
		internal const int GlitchEither = 3;
		internal const int WidthWithin = 1;
		internal const int WidthOutside = 2;
		internal const int WidthPositive = 1;
		internal const int WidthNegative = 2;
		internal const int WidthEither = 3;
		internal const int RuntPositive = 1;
		internal const int RuntNegative = 2;
		internal const int RuntEither = 3;
		/// <summary>
		/// In this group 0 means no time condition; within and outside are 1 and 2.
		/// </summary>
		internal const int RuntTimeConditionNone = 0;
		internal const int RuntTimeConditionWithin = 1;
		internal const int RuntTimeConditionOutside = 2;
		internal const int CableSenseModeDisabled = 0;
		internal const int CableSenseModeOnDemand = 1;
		internal const int RealTime = 0;
		internal const int EquivalentTime = 1;
		/// <summary>
		/// Clock sources are text codes like the trigger sources, so they too match only by exact
		/// string.
		/// </summary>
		internal const string NoSource = "VAL_NO_SOURCE";
		internal const string RtsiClock = "VAL_RTSI_CLOCK";
		internal const string ClkIn = "VAL_CLK_IN";
		internal const string ClkOut = "VAL_CLK_OUT";
		internal const string Internal10MhzOsc = "VAL_INTERNAL10MHZ_OSC";
		internal const string PxiClk = "VAL_PXI_CLK";
		internal const string PxiClk10 = "VAL_PXI_CLK10";
		internal const string PxiClk100 = "VAL_PXI_CLK100";
		internal const string PxieDstarA = "VAL_PXIE_DSTAR_A";
		internal const string Aux0ClkIn = "VAL_AUX_0_CLK_IN";
		internal const string Aux0ClkOut = "VAL_AUX_0_CLK_OUT";
		internal const string OnboardConfigurableRateClk = "VAL_ONBOARD_CONFIGURABLE_RATE_CLK";
		/// <summary>
		/// Signal codes run 1 to 7, then 10, 13, 100 and 101. The numbers 8, 9, 11 and 12 have no
		/// name here.
		/// </summary>
		internal const int RefTrigger = 1;
		internal const int StartTrigger = 2;
		internal const int EndOfAcquisitionEvent = 3;
		internal const int EndOfRecordEvent = 4;
		internal const int AdvanceTrigger = 5;
		internal const int ReadyForAdvanceEvent = 6;
		internal const int ReadyForStartEvent = 7;
		internal const int ReadyForRefEvent = 10;
		internal const int NI5VOut = 13;
		internal const int RefClock = 100;
		internal const int SampleClock = 101;
		/// <summary>
		/// Window modes are 0 to 2, and a value of 2 matches either entering or leaving the window.
		/// </summary>
		internal const int EnteringWindow = 0;
		internal const int LeavingWindow = 1;
		internal const int EnteringOrLeavingWindow = 2;
		internal const int Input = 0;
		internal const int Output = 1;
		/// <summary>
		/// True and False are the ints 1 and 0, not bool, and None and False are both 0.
		/// </summary>
		internal const int None = 0;
		internal const int True = 1;
		internal const int False = 0;
		/// <summary>
		/// RestoreFactoryCalibration and CalRestoreExternalCalibration are both 2, so once the
		/// value is passed along the two names cannot be told apart.
		/// </summary>
		internal const int SelfCalibration = 0;
		internal const int ExternalCalibration = 1;
		internal const int RestoreFactoryCalibration = 2;
		internal const int CalRestoreExternalCalibration = 2;
		/// <summary>
		/// 4294967295U is uint.MaxValue. Converted to int in an unchecked context its bits read as
		/// -1, the same as AcqStatusUnknown. MaxTimeImmediate and MaxTimeNone are both 0.
		/// </summary>
		internal const uint MaxTimeInfinite = 4294967295U;
		internal const int MaxTimeImmediate = 0;
		internal const int MaxTimeNone = 0;
		internal const int AcqComplete = 1;
		internal const int AcqInProgress = 0;
		internal const int AcqStatusUnknown = -1;
		/// <summary>
		/// AllMeasurements (10000) lies outside every measurement block below. Those blocks are 0
		/// to 19, 1000 to 1018, 2000 to 2011, 3000 to 3011 and 4000 to 4026.
		/// </summary>
		internal const int AllMeasurements = 10000;
		/// <summary>
		/// The filter-type, reference-level and units groups all start at 0, the same value as
		/// RiseTime.
		/// </summary>
		internal const int MeasLowpass = 0;
		internal const int MeasHighpass = 1;
		internal const int MeasBandpass = 2;
		internal const int MeasBandstop = 3;
		internal const int MeasLowHigh = 0;
		internal const int MeasMinMax = 1;
		internal const int MeasBaseTop = 2;
		internal const int MeasVoltage = 0;
		internal const int MeasPercentage = 1;
		/// <summary>
		/// The scalar measurements run from 0 to 19 with no gaps. WidthNeg (11) is a measurement
		/// code and has no connection to the width trigger polarity WidthNegative (2).
		/// </summary>
		internal const int RiseTime = 0;
		internal const int FallTime = 1;
		internal const int Frequency = 2;
		internal const int Period = 3;
		internal const int VoltageRms = 4;
		internal const int VoltagePeakToPeak = 5;
		internal const int VoltageMax = 6;
		internal const int VoltageMin = 7;
		internal const int VoltageHigh = 8;
		internal const int VoltageLow = 9;
		internal const int VoltageAverage = 10;
		internal const int WidthNeg = 11;
		internal const int WidthPos = 12;
		internal const int DutyCycleNeg = 13;
		internal const int DutyCyclePos = 14;
		internal const int Amplitude = 15;
		internal const int VoltageCycleRms = 16;
		internal const int VoltageCycleAverage = 17;
		internal const int Overshoot = 18;
		internal const int Preshoot = 19;
		/// <summary>
		/// The second scalar block runs from 1000 to 1018 with no gaps.
		/// </summary>
		internal const int LowRefVolts = 1000;
		internal const int MidRefVolts = 1001;
		internal const int HighRefVolts = 1002;
		internal const int Area = 1003;
		internal const int CycleArea = 1004;
		internal const int Integral = 1005;
		internal const int VoltageBase = 1006;
		internal const int VoltageTop = 1007;
		internal const int FftFrequency = 1008;
		internal const int FftAmplitude = 1009;
		internal const int RiseSlewRate = 1010;
		internal const int FallSlewRate = 1011;
		internal const int AcEstimate = 1012;
		internal const int DcEstimate = 1013;
		internal const int TimeDelay = 1014;
		internal const int AveragePeriod = 1015;
		internal const int AverageFrequency = 1016;
		internal const int VoltageBaseToTop = 1017;
		internal const int PhaseDelay = 1018;
		/// <summary>
		/// The voltage and time histogram blocks mirror each other, with each name at the same
		/// offset from 2000 or from 3000. Each time code is therefore its voltage code plus 1000:
		/// VoltageHistogramMode is 2010 and TimeHistogramMode is 3010.
		/// </summary>
		internal const int VoltageHistogramMean = 2000;
		internal const int VoltageHistogramStdev = 2001;
		internal const int VoltageHistogramPeakToPeak = 2002;
		internal const int VoltageHistogramMedian = 2003;
		internal const int VoltageHistogramHits = 2004;
		internal const int VoltageHistogramMax = 2005;
		internal const int VoltageHistogramMin = 2006;
		internal const int VoltageHistogramMeanPlusStdev = 2007;
		internal const int VoltageHistogramMeanPlus2Stdev = 2008;
		internal const int VoltageHistogramMeanPlus3Stdev = 2009;
		internal const int VoltageHistogramMode = 2010;
		internal const int VoltageHistogramNewHits = 2011;
		internal const int TimeHistogramMean = 3000;
		internal const int TimeHistogramStdev = 3001;
		internal const int TimeHistogramPeakToPeak = 3002;
		internal const int TimeHistogramMedian = 3003;
		internal const int TimeHistogramHits = 3004;
		internal const int TimeHistogramMax = 3005;
		internal const int TimeHistogramMin = 3006;
		internal const int TimeHistogramMeanPlusStdev = 3007;
		internal const int TimeHistogramMeanPlus2Stdev = 3008;
		internal const int TimeHistogramMeanPlus3Stdev = 3009;
		internal const int TimeHistogramMode = 3010;
		internal const int TimeHistogramNewHits = 3011;
		/// <summary>
		/// The array measurements start with NoMeasurement at 4000 and run without gaps to
		/// ArrayGain at 4026.
		/// </summary>
		internal const int NoMeasurement = 4000;
		internal const int LastAcqHistogram = 4001;
		internal const int FftPhaseSpectrum = 4002;
		internal const int FftAmpSpectrumVoltsRms = 4003;
		internal const int MultiAcqVoltageHistogram = 4004;
		internal const int MultiAcqTimeHistogram = 4005;
		internal const int ArrayIntegral = 4006;
		internal const int Derivative = 4007;
		internal const int Inverse = 4008;
		internal const int HanningWindow = 4009;
		internal const int FlatTopWindow = 4010;
		internal const int PolynomialInterpolation = 4011;
		internal const int MultiplyChannels = 4012;
		internal const int AddChannels = 4013;
		internal const int SubtractChannels = 4014;
		internal const int DivideChannels = 4015;
		internal const int MultiAcqAverage = 4016;
		internal const int ButterworthFilter = 4017;
		internal const int ChebyshevFilter = 4018;
		internal const int FftAmpSpectrumDb = 4019;
		internal const int HammingWindow = 4020;
		internal const int WindowedFirFilter = 4021;
		internal const int BesselFilter = 4022;
		internal const int TriangleWindow = 4023;
		internal const int BlackmanWindow = 4024;
		internal const int ArrayOffset = 4025;
		internal const int ArrayGain = 4026;
		/// <summary>
		/// The coefficient-type, real-or-complex and terminal-configuration groups each start at 0.
		/// </summary>
		internal const int PfirCoefficients = 0;
		internal const int DiscriminatorFirCoefficients = 1;
		internal const int Real = 0;
		internal const int Complex = 1;
		internal const int SingleEnded = 0;
		internal const int UnbalancedDifferential = 1;
		internal const int Differential = 2;
		/// <summary>
		/// The FIR antialias filter types run from 0 to 3.
		/// </summary>
		internal const int NI48TapStandard = 0;
		internal const int NI48TapHanning = 1;
		internal const int NI16TapHanning = 2;
		internal const int NI8TapHanning = 3;
		/// <summary>
		/// Error reporting is 0 for error, 1 for warning and 2 for disabled.
		/// </summary>
		internal const int ErrorReportingError = 0;
		internal const int ErrorReportingWarning = 1;
		internal const int ErrorReportingDisabled = 2;
		internal const int AnalogDetectionCircuit = 0;
		internal const int DdcOutput = 1;
		internal const int AddrPhysical = 0;
		internal const int AddrVirtual = 1;
		internal const int NotifyNever = 0;
		internal const int NotifyDone = 1;
		/// <summary>
		/// The stream reference points run from 0 to 2 in the order start trigger, reference
		/// trigger, sync trigger.
		/// </summary>
		internal const int StreamRelativeToStartTrigger = 0;
		internal const int StreamRelativeToReferenceTrigger = 1;
		internal const int StreamRelativeToSyncTrigger = 2;
		/// <summary>
		/// From here the constants are mostly ordered by value rather than by meaning, so unrelated
		/// names share each number. CalNegative, CalSourceGround, CalExternal, Cal10VCh0,
		/// CalActionStore and CalAbortOnErr are all 0.
		/// </summary>
		internal const int CalNegative = 0;
		internal const int CalSourceGround = 0;
		internal const int CalUnrouteSignal = 268435455;
		internal const int CalExternal = 0;
		internal const int Cal10VCh0 = 0;
		internal const int CalActionStore = 0;
		internal const int CalAbortOnErr = 0;
		/// <summary>
		/// CalPositive is not 1 like the other positive codes, while CalNegative is 0.
		/// </summary>
		internal const int CalPositive = 65535;
		internal const int CalSourcePositivefs = 1;
		internal const int CalSelf = 1;
		internal const int CalAbortOnMajorErr = 1;
		internal const int CalActionAbort = 1;
		/// <summary>
		/// Monitor (1), RevokableControl (2) and NonRevokableControl (3) equal the PrivilegeLevel
		/// members with nearly the same names, though the spelling differs (Revokable versus
		/// Revocable).
		/// </summary>
		internal const int Monitor = 1;
		internal const int CalSkipBadSections = 2;
		internal const int RevokableControl = 2;
		internal const int CalSourceNegativefs = 2;
		internal const int CalManufacture = 2;
		internal const int CalResetBadSections = 3;
		internal const int NonRevokableControl = 3;
		internal const int CalActionReset = 101;
	}
	/// <summary>
	/// This enum gives the four software trigger kinds the same values as the SoftwareTrigger
	/// constants, so a member can be cast to int and used wherever those constants are expected.
	/// </summary>
	internal enum ScopeSoftwareTriggerType : int
	{
		Start = 0,
		ArmReference = 1,
		Reference = 2,
		Advance = 3
	}
	/// <summary>
	/// These are the attribute identifiers sent to the instrument. The 1050xxx ids are common
	/// driver settings, 1250xxx are scope class attributes, and 1150xxx and 1151xxx are
	/// device-specific. Several members are aliases with the same value: QueryAlrirenStatus and
	/// QueryInstrumentStatus, NumChannels and ChannelCount, SpecificPrefix and
	/// SpecificDriverPrefix, ResourceDescriptor and IoResourceDescriptor, ExportSampClkOutputTerm
	/// and ExportedSampleClockOutputTerminal, P2PAdvancedAttributesEnabled and
	/// P2PManualConfigurationEnabled, Bandwidth and MaxInputFrequency. Because of these,
	/// Enum.ToString and Enum.GetName may return either alias.
	/// </summary>
	internal enum ScopePropertyId : int
	{
		/// <summary>
		/// Members are not in numeric order, and C# accepts duplicate enum values without error.
		/// Before adding an id, search the whole list for its number, because a collision would
		/// silently create one more alias. Because of the aliases, a switch on this enum cannot
		/// list both names of one value, since that is a duplicate case label.
		/// </summary>
		Cache = 1050004,
		RangeCheck = 1050002,
		QueryInstrumentStatus = 1050003,
		RecordCoercions = 1050006,
		Simulate = 1050005,
		InterchangeCheck = 1050021,
		ChannelCount = 1050203,
		SupportedInstrumentModels = 1050327,
		GroupCapabilities = 1050401,
		SpecificDriverDescription = 1050514,
		SpecificDriverPrefix = 1050302,
		SpecificDriverVendor = 1050513,
		SpecificDriverClassSpecMajorVersion = 1050515,
		SpecificDriverClassSpecMinorVersion = 1050516,
		SpecificDriverRevision = 1050551,
		InstrumentManufacturer = 1050511,
		InstrumentModel = 1050512,
		InstrumentFirmwareRevision = 1050510,
		IoResourceDescriptor = 1050304,
		LogicalName = 1050305,
		DriverSetup = 1050007,
		/// <summary>
		/// Within the 1250xxx class ids the order follows the topic, not the number. For example,
		/// VerticalRange (1250001) comes after ProbeAttenuation (1250004).
		/// </summary>
		AcquisitionType = 1250101,
		SampleMode = 1250106,
		ChannelEnabled = 1250005,
		ProbeAttenuation = 1250004,
		VerticalRange = 1250001,
		VerticalOffset = 1250002,
		VerticalCoupling = 1250003,
		MaxInputFrequency = 1250006,
		InputImpedance = 1250103,
		HorzTimePerRecord = 1250007,
		AcquisitionStartTime = 1250109,
		HorzMinNumPts = 1250009,
		HorzRecordLength = 1250008,
		HorzRecordRefPosition = 1250011,
		HorzSampleRate = 1250010,
		TriggerType = 1250012,
		TriggerSource = 1250013,
		TriggerLevel = 1250017,
		TriggerDelayTime = 1250015,
		TriggerHoldoff = 1250016,
		TriggerCoupling = 1250014,
		TriggerSlope = 1250018,
		TvTriggerEvent = 1250205,
		TvTriggerLineNumber = 1250206,
		TvTriggerSignalFormat = 1250201,
		TvTriggerPolarity = 1250204,
		GlitchCondition = 1250403,
		GlitchWidth = 1250401,
		GlitchPolarity = 1250402,
		WidthCondition = 1250504,
		WidthLowThreshold = 1250501,
		WidthHighThreshold = 1250502,
		WidthPolarity = 1250503,
		RuntLowThreshold = 1250302,
		RuntHighThreshold = 1250301,
		RuntPolarity = 1250303,
		MeasHighRef = 1250607,
		MeasLowRef = 1250608,
		MeasMidRef = 1250609,
		HorzNumRecords = 1150001,
		InputClockSource = 1150002,
		OutputClockSource = 1150003,
		HorzEnforceRealtime = 1150004,
		BinarySampleWidth = 1150005,
		TriggerHysteresis = 1150006,
		ClockSyncPulseSource = 1150007,
		MasterEnable = 1150008,
		MinSampleRate = 1150009,
		TriggerWindowMode = 1150012,
		TriggerWindowLowLevel = 1150013,
		TriggerWindowHighLevel = 1150014,
		MeasRefLevelUnits = 1150016,
		MeasOtherChannel = 1150018,
		MeasHysteresisPercent = 1150019,
		MeasLastAcqHistogramSize = 1150020,
		MeasVoltageHistogramSize = 1150021,
		MeasVoltageHistogramLowVolts = 1150022,
		MeasVoltageHistogramHighVolts = 1150023,
		MeasTimeHistogramSize = 1150024,
		MeasTimeHistogramLowVolts = 1150025,
		MeasTimeHistogramHighVolts = 1150026,
		MeasTimeHistogramLowTime = 1150027,
		MeasTimeHistogramHighTime = 1150028,
		MeasPolynomialInterpolationOrder = 1150029,
		MeasInterpolationSamplingFactor = 1150030,
		MeasFilterCutoffFreq = 1150031,
		MeasFilterCenterFreq = 1150032,
		MeasFilterRipple = 1150033,
		MeasFilterTransientWaveformPercent = 1150034,
		MeasFilterType = 1150035,
		MeasFilterOrder = 1150036,
		MeasFilterTaps = 1150037,
		MeasChanLowRefLevel = 1150038,
		MeasChanMidRefLevel = 1150039,
		MeasChanHighRefLevel = 1150040,
		MeasFilterWidth = 1150041,
		MeasFirFilterWindow = 1150042,
		MeasArrayGain = 1150043,
		MeasArrayOffset = 1150044,
		MeasPercentageMethod = 1150045,
		AcqArmSource = 1150053,
		IsProbeCompOn = 1150066,
		UseSpecInitialX = 1150067,
		AllowMoreRecordsThanMemory = 1150068,
		OnboardMemorySize = 1150069,
		RisNumAverages = 1150070,
		RisMethod = 1150071,
		FetchInterleavedData = 1150072,
		MaxRealTimeSamplingRate = 1150073,
		MaxRisRate = 1150074,
		TriggerImpedance = 1150075,
		DeviceNumber = 1150076,
		FetchRelativeTo = 1150077,
		FetchOffset = 1150078,
		FetchRecordNumber = 1150079,
		FetchNumRecords = 1150080,
		FetchMeasNumSamples = 1150081,
		PointsDone = 1150082,
		RecordsDone = 1150083,
		Backlog = 1150084,
		PollInterval = 1150100,
		/// <summary>
		/// PllLockStatus is declared among the 1150xxx ids, but its value 1151303 falls between
		/// SerialDacCalVoltage (1151302) and DelayBeforeInitiate (1151304) near the end.
		/// </summary>
		PllLockStatus = 1151303,
		DeviceTemperature = 1150086,
		SampClkTimebaseSrc = 1150087,
		SampClkTimebaseRate = 1150088,
		SampClkTimebaseDiv = 1150089,
		RefClkRate = 1150090,
		ExportedSampleClockOutputTerminal = 1150091,
		EnableDcRestore = 1150093,
		AdvTrigSrc = 1150094,
		ArmRefTrigSrc = 1150095,
		RefTrigTdcEnable = 1150096,
		Resolution = 1150102,
		StartToRefTriggerHoldoff = 1150103,
		SerialNumber = 1150104,
		OscillatorPhaseDacValue = 1150105,
		RisInAutoSetupEnable = 1150106,
		ChannelTerminalConfiguration = 1150107,
		ExportedAdvanceTriggerOutputTerminal = 1150109,
		ReadyForStartEventOutputTerminal = 1150110,
		ReadyForRefEventOutputTerminal = 1150111,
		ReadyForAdvanceEventOutputTerminal = 1150112,
		FlexFirAntialiasFilterType = 1150271,
		DdcEnabled = 1150300,
		DdcFrequencyTranslationEnabled = 1150302,
		DdcCenterFrequency = 1150303,
		DdcDataProcessingMode = 1150304,
		DdcFrequencyTranslationPhaseI = 1150305,
		DdcFrequencyTranslationPhaseQ = 1150306,
		DigitalGain = 1150307,
		DigitalOffset = 1150308,
		OverflowErrorReporting = 1150309,
		DdcQSource = 1150310,
		FetchInterleavedIqData = 1150311,
		EqualizationNumCoefficients = 1150312,
		EqualizationFilterEnabled = 1150313,
		RefTriggerDetectorLocation = 1150314,
		RefTriggerMinimumQuietTime = 1150315,
		/// <summary>
		/// EnableTimeInterleavedSampling (1150128) is declared far from its neighbours in value,
		/// such as _5VOutOutputTerminal (1150129).
		/// </summary>
		EnableTimeInterleavedSampling = 1150128,
		DataTransferBlockSize = 1150316,
		/// <summary>
		/// TriggerModifier uses a 1250xxx class id even though it is declared among device-specific
		/// ids.
		/// </summary>
		TriggerModifier = 1250102,
		TriggerAutoTriggered = 1150278,
		ExportedStartTriggerOutputTerminal = 1150097,
		ExportedRefTriggerOutputTerminal = 1150098,
		EndOfRecordEventOutputTerminal = 1150099,
		EndOfAcquisitionEventOutputTerminal = 1150101,
		/// <summary>
		/// The leading underscore is there because a C# identifier cannot start with a digit.
		/// Name-based lookups such as Enum.Parse need the underscore too.
		/// </summary>
		_5VOutOutputTerminal = 1150129,
		BandpassFilterEnabled = 1150318,
		DitherEnabled = 1150319,
		FractionalResampleEnabled = 1150320,
		DataTransferMaximumBandwidth = 1150321,
		DataTransferPreferredPacketSize = 1150322,
		SignalCondGain = 1150279,
		SignalCondOffset = 1150280,
		P2PEnabled = 1150338,
		P2PChannelsToStream = 1150339,
		P2PEndpointSize = 1150342,
		P2PSamplesAvailInEndpoint = 1150328,
		P2PMostSamplesAvailInEndpoint = 1150341,
		P2PSamplesTransferred = 1150340,
		P2PEndpointOverflow = 1150344,
		P2PFifoEndpointCount = 1150345,
		P2POnboardMemoryEnabled = 1150354,
		P2PManualConfigurationEnabled = 1150343,
		P2PDataTransPermissionAddr = 1150329,
		P2PDataTransPermissionAddrType = 1150330,
		P2PDestinationWindowAddr = 1150331,
		P2PDestinationWindowAddrType = 1150332,
		P2PDestinationWindowSize = 1150333,
		P2PNotifyPushMessageOn = 1150334,
		P2PNotifyMessagePushAddr = 1150335,
		P2PNotifyMessagePushAddrType = 1150336,
		P2PNotifyMessagePushValue = 1150337,
		SampClkTimebaseMult = 1150367,
		P2PStreamRelativeTo = 1150373,
		P2PSamplesTransferredPerRecord = 1150380,
		EndOfRecordToAdvanceTriggerHoldoff = 1150366,
		AbsoluteSampleClockOffset = 1150374,
		FpgaBitfilePath = 1150375,
		InterleavingOffsetCorrectionEnabled = 1150376,
		HighPassFilterFrequency = 1150377,
		RuntTimeCondition = 1150132,
		RuntTimeLowLimit = 1150133,
		RuntTimeHighLimit = 1150134,
		CableSenseVoltage = 1150137,
		CableSenseMode = 1150138,
		CableSenseSignalEnable = 1150139,
		EnabledChannels = 1150140,
		/// <summary>
		/// From here the list starts again with more common 1050xxx ids and device ids, several of
		/// them aliases of names above. DriverRevision (1050551) also equals
		/// SpecificDriverRevision, a pair the summary does not list.
		/// </summary>
		QueryAlrirenStatus = 1050003,
		DeferUpdate = 1050051,
		ReturnDeferredValues = 1050052,
		PrimaryError = 1050101,
		SecondaryError = 1050102,
		ErrorElaboration = 1050103,
		NumChannels = 1050203,
		SpecificPrefix = 1050302,
		ResourceDescriptor = 1050304,
		IoSession = 1050322,
		EngineMajorVersion = 1050501,
		EngineMinorVersion = 1050502,
		DriverMajorVersion = 1050503,
		DriverMinorVersion = 1050504,
		DriverRevision = 1050551,
		EngineRevision = 1050553,
		TriggerOutputEvent = 1150010,
		TriggerOutputSource = 1150011,
		SlaveTriggerDelay = 1150046,
		TriggerToStarDelay = 1150047,
		TriggerToRtsiDelay = 1150048,
		TriggerToPfiDelay = 1150049,
		TriggerFromStarDelay = 1150050,
		TriggerFromRtsiDelay = 1150051,
		TriggerFromPfiDelay = 1150052,
		Rtsi0TriggerOutputEvent = 1150054,
		Rtsi1TriggerOutputEvent = 1150055,
		Rtsi2TriggerOutputEvent = 1150056,
		Rtsi3TriggerOutputEvent = 1150057,
		Rtsi4TriggerOutputEvent = 1150058,
		Rtsi5TriggerOutputEvent = 1150059,
		Rtsi6TriggerOutputEvent = 1150060,
		Pfi1TriggerOutputEvent = 1150061,
		Pfi2TriggerOutputEvent = 1150062,
		StarTriggerOutputEvent = 1150063,
		RecordArmSource = 1150065,
		/// <summary>
		/// This name starts with an underscore for the same reason as _5VOutOutputTerminal, since
		/// it would otherwise begin with digits.
		/// </summary>
		_5102AdjustPretriggerSamples = 1150085,
		ExportSampClkOutputTerm = 1150091,
		FetchDataJustification = 1150233,
		P2PAdvancedAttributesEnabled = 1150343,
		AcquisitionActiveEventOutputTerminal = 1150381,
		WfmAvgEnabled = 1150383,
		WfmAvgNumberOfWaveforms = 1150384,
		ThresholdEnabled = 1150385,
		ThresholdLevel = 1150386,
		ThresholdFloor = 1150387,
		ThresholdOffset = 1150388,
		ThresholdPolarity = 1150389,
		LocalPeakDetectionEnabled = 1150390,
		LocalPeakDetectionAlgorithm = 1150391,
		LocalPeakDetectionFloor = 1150392,
		LocalPeakDetectionMode = 1150393,
		EnableLevelAcqArm = 1150410,
		SyncTrigOutSource = 1150411,
		SyncTrigOutPulseWidth = 1150412,
		SyncTrigOutPeriod = 1150413,
		InvertDataEnabled = 1150414,
		NoResetDuringSelfCal = 1150415,
		OspTriggerDelayTime = 1150416,
		EndOfWaveformEventOutputTerminal = 1150417,
		EnablePatternNoiseOsp = 1150418,
		PatternNoiseOspOffset = 1150419,
		ThresholdValueType = 1150420,
		AccumSamplesToDiscard = 1150421,
		UnsignedFetchEnabled = 1150422,
		PeakArrayDetectionWindow = 1150430,
		PeakArrayInterpolationWindow = 1150431,
		AcquisitionState = 1150442,
		/// <summary>
		/// The 1151xxx ids begin here and run to 1151306, and PllLockStatus, declared earlier,
		/// falls inside this range.
		/// </summary>
		DdcNcoFrequency = 1151000,
		DdcNcoPhase = 1151001,
		DdcEnable = 1151003,
		DdcCicDecimation = 1151010,
		DdcCicShiftGain = 1151011,
		DdcDiscriminatorEnabled = 1151020,
		DdcDiscriminatorFirDecimation = 1151021,
		DdcDiscriminatorFirSymmetry = 1151022,
		DdcDiscriminatorFirSymmetryType = 1151023,
		DdcDiscriminatorFirNumTaps = 1151024,
		DdcDiscriminatorDelay = 1151025,
		DdcDiscriminatorFirInputSource = 1151026,
		DdcDiscriminatorPhaseMultiplier = 1151027,
		DdcPfirDecimation = 1151030,
		DdcPfirSymmetry = 1151031,
		DdcPfirSymmetryType = 1151032,
		DdcPfirNumTaps = 1151033,
		DdcPfirRealOrComplex = 1151034,
		DdcAgcUpperGainLimit = 1151040,
		DdcAgcLowerGainLimit = 1151041,
		DdcAgcLoopGain0Exponent = 1151042,
		DdcAgcLoopGain0Mantissa = 1151043,
		DdcAgcLoopGain1Exponent = 1151044,
		DdcAgcLoopGain1Mantissa = 1151045,
		DdcAgcThreshold = 1151046,
		DdcAgcAverageControl = 1151047,
		DdcHalfbandBypassed = 1151050,
		DdcHalfband1Enabled = 1151051,
		DdcHalfband2Enabled = 1151052,
		DdcHalfband3Enabled = 1151053,
		DdcHalfband4Enabled = 1151054,
		DdcHalfband5Enabled = 1151055,
		DdcAoutParallelOutputSource = 1151070,
		DdcBoutParallelOutputSource = 1151071,
		DdcTestSineCosine = 1151072,
		DdcCoordinateConverterInput = 1151073,
		DdcQInputToCoordConverterInput = 1151074,
		DdcSyncoutClkSelect = 1151080,
		DdcTimingNcoPhaseAccumLoad = 1151120,
		DdcTimingNcoClearPhaseAccum = 1151121,
		DdcTimingNcoEnableOffsetFreq = 1151122,
		DdcTimingNcoNumOffsetFreqBits = 1151123,
		DdcTimingNcoCenterFrequency = 1151124,
		DdcTimingNcoPhaseOffset = 1151125,
		DdcResamplerFilterModeSelect = 1151126,
		DdcResamplerBypass = 1151127,
		DdcResamplerOutputPulseDelay = 1151128,
		DdcNcoDivide = 1151129,
		DdcReferenceDivide = 1151130,
		EnableDither = 1151300,
		DdcCombinedDecimation = 1151301,
		SerialDacCalVoltage = 1151302,
		DelayBeforeInitiate = 1151304,
		DdcDirectRegisterAddress = 1151305,
		DdcDirectRegisterData = 1151306,
		/// <summary>
		/// Bandwidth is the last member and shares 1250006 with MaxInputFrequency, so the value
		/// maps back to a name only through whichever alias Enum.GetName returns.
		/// </summary>
		Bandwidth = 1250006
	}
}
namespace NationalInstruments.ModularInstruments.TelveRex.Restricted
{
	/// <summary>
	/// Browsable(false) keeps the type out of designer property lists, and EditorBrowsable(Never)
	/// keeps it out of code completion in editors that honour it. Neither attribute limits access,
	/// so any code can still use the type. Values 0 to 3 match the privilege constants in
	/// ScopeValueConstants.
	/// </summary>
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public enum PrivilegeLevel : int
	{
		/// <summary>
		/// The same pair of attributes is repeated on each member, so every member carries the
		/// hiding marks itself as well as the enum.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		None = 0,
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		Monitor = 1,
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		RevocableControl = 2,
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		NonRevocableControl = 3
	}
}
