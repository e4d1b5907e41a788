/*
 * Analog-input channel settings as enums with explicit integer members: units, sensor
 * sensitivities, excitation, timing, RTD and strain-gage choices. Most values fall between 10000
 * and 16200 and are shared by name with other groups, such as Volts 10348 and FromTeds 12516.
 * AIResistanceConfiguration is the one type here with small values.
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
	
	public enum AIAccelerationFourWireDCVoltageSensitivityUnits
	{
		MillivoltsPerG = 12509,
		VoltsPerG = 12510,
	}
	
	public enum AIAccelerometerSensitivityUnits
	{
		MillivoltsPerG = 12509,
		VoltsPerG = 12510,
	}
	
	public enum AIAccelerationChargeSensitivityUnits
	{
		PicoCoulombsPerG = 16099,
		PicoCoulombsPerMetersPerSecondSquared = 16100,
		PicoCoulombsPerInchesPerSecondSquared = 16101,
	}
	
	/// <summary>
	/// Custom (10137) is the same number as AIRtdType.Custom and AIDigitalFilterType.Custom.
	/// Automatic is listed first but has the highest value, 16097.
	/// </summary>
	public enum AIAdcTimingMode
	{
		Automatic = 16097,
		HighResolution = 10195,
		HighSpeed = 14712,
		Best50HzRejection = 14713,
		Best60HzRejection = 14714,
		Custom = 10137,
	}
	
	public enum AIChargeUnits
	{
		Coulombs = 16102,
		PicoCoulombs = 16103,
		FromCustomScale = 10065,
	}
	
	public enum AIConvertActiveEdge
	{
		Rising = 10280,
		Falling = 10171,
	}

	/// <summary>
	/// The fixed-frequency timebases are not ordered by value: Timebase100MHz is 15857 and
	/// Timebase8MHz is 16023, so a value comparison does not rank them by frequency.
	/// </summary>
	public enum AIConvertTimebaseSource
	{
		SameAsSampleTimebase = 10284,
		SameAsMasterTimebase = 10282,
		Timebase100MHz = 15857,
		Timebase80MHz = 14636,
		Timebase20MHz = 12537,
		Timebase8MHz = 16023,
	}

	/// <summary>
	/// Polynomial 10449 and Table 10450 match AIThermocoupleScaleType and AIBridgeScaleType, and
	/// None 10230 matches AIBridgeScaleType.None, so these three types convert by cast where the
	/// member exists. AIBridgeScaleType.TwoPointLinear (15898) has no counterpart here.
	/// </summary>
	public enum AIChannelCalibrationScaleType
	{
		Polynomial = 10449,
		Table = 10450,
		None = 10230,
	}
	
	public enum AIVoltageUnits
	{
		Volts = 10348,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}
	
	public enum AICoupling
	{
		AC = 10045,
		DC = 10050,
		Ground = 10066,
	}
	
	public enum AICurrentAcrmsUnits
	{
		Amps = 10342,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}
	
	public enum AICurrentShuntLocation
	{
		Internal = 10200,
		External = 10167,
	}
	
	public enum AICurrentUnits
	{
		Amps = 10342,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}
	
	/// <summary>
	/// Unlike the other enums, the values equal the wire counts: TwoWire is 2, ThreeWire 3 and
	/// FourWire 4. So (int)value gives the number of wires, and default(AIResistanceConfiguration),
	/// 0, still names no member.
	/// </summary>
	public enum AIResistanceConfiguration
	{
		TwoWire = 2,
		ThreeWire = 3,
		FourWire = 4,
	}
	
	public enum AIEddyCurrentProximityProbeSensitivityUnits
	{
		MillivoltsPerMil = 14836,
		VoltsPerMil = 14837,
		MillivoltsPerMillimeter = 14838,
		VoltsPerMillimeter = 14839,
		MilliVoltsPerMicron = 14840,
	}
	
	/// <summary>
	/// DC is declared first but AC has the smaller value, 10045 against 10050, matching AICoupling.
	/// </summary>
	public enum AIExcitationDCOrAC
	{
		DC = 10050,
		AC = 10045,
	}

	public enum AIExcitationVoltageOrCurrent
	{
		Voltage = 10322,
		Current = 10134,
	}
	
	public enum AIForceUnits
	{
		Newtons = 15875,
		Pounds = 15876,
		KilogramForce = 15877,
		FromCustomScale = 10065,
	}
	
	public enum AIForceIepeSensorSensitivityUnits
	{
		MillivoltsPerNewton = 15891,
		MillivoltsPerPound = 15892,
	}
	
	public enum AIFrequencyUnits
	{
		Hertz = 10373,
		FromCustomScale = 10065,
	}
	
	public enum AIHoldCompleteEventPulsePolarity
	{
		ActiveHigh = 10095,
		ActiveLow = 10096,
	}
	
	public enum AILowpassSwitchedCapacitorClockSource
	{
		Internal = 10200,
		External = 10167,
	}
	
	public enum AILvdtSensitivityUnits
	{
		MillivoltsPerVoltPerMillimeter = 12506,
		MillivoltsPerVoltPerMilliinch = 12505,
	}
	
	public enum AILvdtUnits
	{
		Meters = 10219,
		Inches = 10379,
		FromCustomScale = 10065,
	}
	
	/// <summary>
	/// Identical to AILvdtUnits in members and values, with Meters 10219 and Inches 10379.
	/// </summary>
	public enum AIEddyCurrentProximityProbeUnits
	{
		Meters = 10219,
		Inches = 10379,
		FromCustomScale = 10065,
	}
	
	public enum AIRawDataCompressionType
	{
		None = 10230,
		LosslessPacking = 12555,
		LossyLsbRemoval = 12556,
	}
	
	public enum AIExcitationSense
	{
		Local = 16095,
		Remote = 16096,
	}
	
	public enum AIResistanceUnits
	{
		Ohms = 10384,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}
	
	public enum AIResolutionUnits
	{
		Bits = 10109,
	}
	
	public enum AIRosetteMeasurementType
	{
		PrincipalStrain1 = 15971,
		PrincipalStrain2 = 15972,
		PrincipalStrainAngle = 15973,
		CartesianStrainX = 15974,
		CartesianStrainY = 15975,
		CartesianShearStrainXY = 15976,
		MaximumShearStrain = 15977,
		MaximumShearStrainAngle = 15978,
	}
	
	public enum AIRosetteType
	{
		Rectangular = 15968,
		Delta = 15969,
		Tee = 15970,
	}
	
	/// <summary>
	/// The platinum types are not ordered by value: Pt3851 is 10071 and Pt3920 is 10053, while
	/// Pt3750, Pt3911 and Pt3928 run from 12481 to 12483.
	/// </summary>
	public enum AIRtdType
	{
		Pt3750 = 12481,
		Pt3851 = 10071,
		Pt3911 = 12482,
		Pt3916 = 10069,
		Pt3920 = 10053,
		Pt3928 = 12483,
		Custom = 10137,
	}
	
	public enum AIRvdtSensitivityUnits
	{
		MillivoltsPerVoltPerDegree = 12507,
		MillivoltsPerVoltPerRadian = 12508,
	}
	
	public enum AIRvdtUnits
	{
		Degrees = 10146,
		Radians = 10273,
		FromCustomScale = 10065,
	}
	
	/// <summary>
	/// NoChange (10160) sits well below Enabled and Disabled, which are consecutive at 16145 and
	/// 16146.
	/// </summary>
	public enum AISensorPowerConfiguration
	{
		NoChange = 10160,
		Enabled = 16145,
		Disabled = 16146,
	}
	
	public enum AISoundPressureUnits
	{
		Pascals = 10081,
		FromCustomScale = 10065,
	}
	
	public enum AIStrainGageConfiguration
	{
		FullBridgeI = 10183,
		FullBridgeII = 10184,
		FullBridgeIII = 10185,
		HalfBridgeI = 10188,
		HalfBridgeII = 10189,
		QuarterBridgeI = 10271,
		QuarterBridgeII = 10272,
	}
	
	public enum AIStrainUnits
	{
		Strain = 10299,
		FromCustomScale = 10065,
	}
	
	public enum AITemperatureUnits
	{
		DegreesC = 10143,
		DegreesF = 10144,
		Kelvins = 10325,
		DegreesR = 10145,
		FromCustomScale = 10065,
	}
	
	/// <summary>
	/// BuiltIn carries 10200, the number the Internal members of other enums use, so
	/// (AIExcitationSource)AIThermocoupleCjcSource.BuiltIn is AIExcitationSource.Internal.
	/// </summary>
	public enum AIThermocoupleCjcSource
	{
		BuiltIn = 10200,
		ConstantValue = 10116,
		Channel = 10113,
	}
	
	public enum AIThermocoupleScaleType
	{
		Polynomial = 10449,
		Table = 10450,
	}
	
	public enum AITorqueUnits
	{
		NewtonMeters = 15881,
		InchOunces = 15882,
		InchPounds = 15883,
		FootPounds = 15884,
		FromCustomScale = 10065,
	}
	
	public enum AIVelocityIepeSensorSensitivityUnits
	{
		MillivoltsPerMillimeterPerSecond = 15963,
		MillivoltsPerInchPerSecond = 15964,
	}
	
	public enum AIVelocityUnits
	{
		MetersPerSecond = 15959,
		InchesPerSecond = 15960,
		FromCustomScale = 10065,
	}
	
	public enum AIVoltageAcrmsUnits
	{
		Volts = 10348,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}
}
