/*
 * Counter-input settings as enums with fixed integer members. Many of them repeat one small
 * pattern per input or measurement: a logic-level behavior (LogicLevelPullUp 16064, None 10230), a
 * terminal configuration (Differential 10106, Rse 10083) or an edge (Rising 10280, Falling 10171).
 * Because the numbers match, a value cast from one such enum to its twin lands on the member of
 * the same name. For example, (CIPeriodStartingEdge)CIFrequencyStartingEdge.Falling is
 * CIPeriodStartingEdge.Falling, as both are 10171.
 */
namespace NationalInstruments.DAQmx
{
	using NationalInstruments;
	using System.Diagnostics.CodeAnalysis;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.ConstrainedExecution;
	using System.Security;
	using System.Security.Permissions;
	
	public enum CIAngularEncoderUnits
	{
		Degrees = 10146,
		Radians = 10273,
		Ticks = 10304,
		FromCustomScale = 10065,
	}
	
	/// <summary>
	/// Falling sorts before Rising by value even though Rising is declared first, so ordering by
	/// value does not follow declaration order.
	/// </summary>
	public enum CICountEdgesActiveEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	/// <summary>
	/// Up (10128) is larger than Down (10124) despite being listed first, so code must test members
	/// by name rather than assume Up is the smaller value.
	/// </summary>
	public enum CICountEdgesCountDirection
	{
		Up = 10128,
		Down = 10124,
		ExternallyControlled = 10326,
	}
	
	public enum CICountEdgesCountDirectionLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CICountEdgesCountDirectionTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CICountEdgesCountResetActiveEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CICountEdgesCountResetLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CICountEdgesCountResetTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CICountEdgesGateLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	/// <summary>
	/// High 10192 and Low 10214 are the same numbers CIOutputState uses, so a pause-state value
	/// converts to the output state of the same name by a plain cast.
	/// </summary>
	public enum CICountEdgesGatePauseState
	{
		High = 10192,
		Low = 10214,
	}
	
	public enum CICountEdgesGateTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CICountEdgesLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CICountEdgesTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CICounterTimebaseActiveEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	/// <summary>
	/// Shares its four values with AIDataTransferRequestCondition. The analog-output version uses
	/// different numbers (10235, 10239, 10242), so a cast to AODataTransferRequestCondition gives
	/// values that no member names.
	/// </summary>
	public enum CIDataTransferRequestCondition
	{
		OnBoardMemoryMoreThanHalfFull = 10237,
		OnBoardMemoryNotEmpty = 10241,
		OnBoardMemoryCustomThreshold = 12577,
		WhenAcquisitionComplete = 12546,
	}
	
	public enum CIDutyCycleLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIDutyCycleStartingEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CIDutyCycleTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIEncoderAInputLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIEncoderAInputTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIEncoderBInputLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIEncoderBInputTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	/// <summary>
	/// Same four members and values as CIVelocityEncoderType, so
	/// (CIVelocityEncoderType)CIEncoderDecodingType.X4 is X4 (10092). X1, X2 and X4 run
	/// consecutively from 10090, and TwoPulseCounting sits apart at 10313.
	/// </summary>
	public enum CIEncoderDecodingType
	{
		X1 = 10090,
		X2 = 10091,
		X4 = 10092,
		TwoPulseCounting = 10313,
	}
	
	/// <summary>
	/// The four phases run consecutively from 10040 to 10043, with the A-high cases first.
	/// </summary>
	public enum CIEncoderZIndexPhase
	{
		AHighBHigh = 10040,
		AHighBLow = 10041,
		ALowBHigh = 10042,
		ALowBLow = 10043,
	}
	
	public enum CIEncoderZInputLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIEncoderZInputTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIFilterDelayUnits
	{
		Seconds = 10364,
		SampleClockPeriods = 10286,
	}
	
	/// <summary>
	/// Same members and values as AIFilterResponse; Butterworth (16076) is declared last but has
	/// the lowest value.
	/// </summary>
	public enum CIFilterResponse
	{
		Comb = 16152,
		Bessel = 16153,
		Brickwall = 16155,
		Butterworth = 16076,
	}
	
	public enum CIFrequencyLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	/// <summary>
	/// Identical in members and values to CIPeriodMeasurementMethod, so either type converts to the
	/// other by cast without losing a member.
	/// </summary>
	public enum CIFrequencyMeasurementMethod
	{
		LowFrequencyOneCounter = 10105,
		HighFrequencyTwoCounter = 10157,
		LargeRangeTwoCounter = 10205,
		DynamicAveraging = 16065,
	}
	
	public enum CIFrequencyStartingEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CIFrequencyTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIFrequencyUnits
	{
		Hertz = 10373,
		Ticks = 10304,
		FromCustomScale = 10065,
	}
	
	/// <summary>
	/// None uses 10230, the same number as the None members of the logic-level behavior enums.
	/// </summary>
	public enum CIGpsSyncMethod
	{
		IrigB = 10070,
		Pps = 10080,
		None = 10230,
	}
	
	public enum CILinearEncoderUnits
	{
		Meters = 10219,
		Inches = 10379,
		Ticks = 10304,
		FromCustomScale = 10065,
	}
	
	/// <summary>
	/// The members are not in numeric order and the kinds interleave by value: Period 10256,
	/// TwoEdgeSeparation 10267 and SemiPeriod 10289 all fall between 10250 and 10300, while the
	/// pulse measurements sit at 15864 to 15866. A range test on the value would therefore group
	/// unrelated kinds, so a switch over this type has to name each case.
	/// </summary>
	public enum CIMeasurementType
	{
		CountEdges = 10125,
		Frequency = 10179,
		Period = 10256,
		PulseWidth = 10359,
		SemiPeriod = 10289,
		PulseFrequency = 15864,
		PulseTime = 15865,
		PulseTicks = 15866,
		DutyCycle = 16070,
		AngularEncoder = 10360,
		LinearEncoder = 10361,
		VelocityAngularEncoder = 16078,
		VelocityLinearEncoder = 16079,
		TwoEdgeSeparation = 10267,
		GpsTimestamp = 10362,
	}
	
	public enum CIOutputState
	{
		High = 10192,
		Low = 10214,
	}
	
	public enum CIPeriodLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIPeriodMeasurementMethod
	{
		LowFrequencyOneCounter = 10105,
		HighFrequencyTwoCounter = 10157,
		LargeRangeTwoCounter = 10205,
		DynamicAveraging = 16065,
	}
	
	public enum CIPeriodStartingEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CIPeriodTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIPeriodUnits
	{
		Seconds = 10364,
		Ticks = 10304,
		FromCustomScale = 10065,
	}
	
	public enum CIPulseFrequencyLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIPulseFrequencyStartingEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CIPulseFrequencyTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	/// <summary>
	/// Hertz is the only member, so any other value cast into this type names nothing.
	/// </summary>
	public enum CIPulseFrequencyUnits
	{
		Hertz = 10373,
	}
	
	public enum CIPulseTicksLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIPulseTicksStartingEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CIPulseTicksTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIPulseTimeLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIPulseTimeStartingEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CIPulseTimeTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIPulseTimeUnits
	{
		Seconds = 10364,
	}
	
	public enum CIPulseWidthLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIPulseWidthStartingEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CIPulseWidthTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIPulseWidthUnits
	{
		Seconds = 10364,
		Ticks = 10304,
		FromCustomScale = 10065,
	}
	
	public enum CISampleClockOverrunBehavior
	{
		RepeatedData = 16062,
		SentinelValue = 16063,
	}
	
	public enum CISemiPeriodLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CISemiPeriodStartingEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CISemiPeriodTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CISemiPeriodUnits
	{
		Seconds = 10364,
		Ticks = 10304,
		FromCustomScale = 10065,
	}
	
	/// <summary>
	/// Unlike the period and pulse-width units, this type has no Ticks member, only Seconds and
	/// FromCustomScale.
	/// </summary>
	public enum CITimestampUnits
	{
		Seconds = 10364,
		FromCustomScale = 10065,
	}
	
	public enum CITwoEdgeSeparationFirstEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CITwoEdgeSeparationFirstLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CITwoEdgeSeparationFirstTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CITwoEdgeSeparationSecondEdge
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum CITwoEdgeSeparationSecondLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CITwoEdgeSeparationSecondTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CITwoEdgeSeparationUnits
	{
		Seconds = 10364,
		Ticks = 10304,
		FromCustomScale = 10065,
	}
	
	public enum CIVelocityAInputLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIVelocityAInputTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	/// <summary>
	/// RPM, RadiansPerSecond and DegreesPerSecond run from 16080 to 16082. FromCustomScale keeps
	/// 10065, the number each FromCustomScale member in these enums uses.
	/// </summary>
	public enum CIVelocityAngularEncoderUnits
	{
		RPM = 16080,
		RadiansPerSecond = 16081,
		DegreesPerSecond = 16082,
		FromCustomScale = 10065,
	}
	
	public enum CIVelocityBInputLogicLevelBehavior
	{
		LogicLevelPullUp = 16064,
		None = 10230,
	}
	
	public enum CIVelocityBInputTerminalConfiguration
	{
		Differential = 10106,
		Rse = 10083,
	}
	
	public enum CIVelocityEncoderType
	{
		X1 = 10090,
		X2 = 10091,
		X4 = 10092,
		TwoPulseCounting = 10313,
	}
	
	/// <summary>
	/// MetersPerSecond 15959 and InchesPerSecond 15960 match AIVelocityUnits, so a velocity unit
	/// converts between the counter and analog types by cast.
	/// </summary>
	public enum CIVelocityLinearEncoderUnits
	{
		MetersPerSecond = 15959,
		InchesPerSecond = 15960,
		FromCustomScale = 10065,
	}
}
