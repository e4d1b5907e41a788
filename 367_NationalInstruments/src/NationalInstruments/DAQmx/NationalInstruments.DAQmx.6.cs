/*
 * Bridge, filtering, data-transfer and terminal-configuration enums for analog input, with
 * explicit integer members reused across groups.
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
	
	/// <summary>
	/// BuiltIn and UserProvided carry 10200 and 10167, the Internal and External numbers of
	/// AIExcitationSource. A cast between the two types therefore maps BuiltIn to Internal and
	/// UserProvided to External.
	/// </summary>
	public enum BridgeShuntCalibrationSource
	{
		BuiltIn = 10200,
		UserProvided = 10167,
	}
	
	public enum AIBridgeConfiguration
	{
		FullBridge = 10182,
		HalfBridge = 10187,
		QuarterBridge = 10270,
		NoBridge = 10228,
	}
	
	/// <summary>
	/// FullBridge and HalfBridge match AIBridgeConfiguration, but the two quarter-bridge members
	/// use 16164 and 16163. Casting AIBridgeConfiguration.QuarterBridge (10270) or NoBridge (10228)
	/// into this type therefore yields a value with no name.
	/// </summary>
	public enum AIBridgeConfiguration11637
	{
		FullBridge = 10182,
		HalfBridge = 10187,
		QuarterBridge350OhmCompletionResistor = 16164,
		QuarterBridge120OhmCompletionResistor = 16163,
	}
	
	public enum AIBridgeElectricalUnits
	{
		VoltsPerVolt = 15896,
		MillivoltsPerVolt = 15897,
	}
	
	/// <summary>
	/// The force and torque members reuse the AIForceUnits and AITorqueUnits values (Newtons 15875
	/// through FootPounds 15884), and Pascals reuses the AISoundPressureUnits value, 10081.
	/// </summary>
	public enum AIBridgePhysicalUnits
	{
		Newtons = 15875,
		Pounds = 15876,
		KilogramForce = 15877,
		Pascals = 10081,
		PoundsPerSquareInch = 15879,
		Bar = 15880,
		NewtonMeters = 15881,
		InchOunces = 15882,
		InchPounds = 15883,
		FootPounds = 15884,
	}
	
	public enum AIBridgeScaleType
	{
		None = 10230,
		TwoPointLinear = 15898,
		Table = 10450,
		Polynomial = 10449,
	}
	
	public enum AIBridgeShuntCalibrationSelect
	{
		A = 12513,
		B = 12514,
		AAndB = 12515,
	}
	
	public enum AIBridgeUnits
	{
		VoltsPerVolt = 15896,
		MillivoltsPerVolt = 15897,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}
	
	public enum AIConvertClockPulsePolarity
	{
		ActiveHigh = 10095,
		ActiveLow = 10096,
	}
	
	public enum AIDataTransferRequestCondition
	{
		OnBoardMemoryMoreThanHalfFull = 10237,
		OnBoardMemoryNotEmpty = 10241,
		OnBoardMemoryCustomThreshold = 12577,
		WhenAcquisitionComplete = 12546,
	}
	
	public enum AIDigitalFilterType
	{
		Lowpass = 16071,
		Highpass = 16072,
		Bandpass = 16073,
		Notch = 16074,
		Custom = 10137,
	}
	
	public enum AIExcitationSource
	{
		Internal = 10200,
		External = 10167,
		None = 10230,
	}
	
	public enum AIFilterDelayUnits
	{
		Seconds = 10364,
		SampleClockPeriods = 10286,
	}
	
	public enum AIFilterResponse
	{
		Comb = 16152,
		Bessel = 16153,
		Brickwall = 16155,
		Butterworth = 16076,
	}
	
	public enum AIRawSampleJustification
	{
		RightJustified = 10279,
		LeftJustified = 10209,
	}
	
	/// <summary>
	/// Adds Nrse (10078) to the Rse, Differential and Pseudodifferential members that
	/// AOTerminalConfiguration also has, with the same values.
	/// </summary>
	public enum AITerminalConfiguration
	{
		Rse = 10083,
		Nrse = 10078,
		Differential = 10106,
		Pseudodifferential = 12529,
	}
}
