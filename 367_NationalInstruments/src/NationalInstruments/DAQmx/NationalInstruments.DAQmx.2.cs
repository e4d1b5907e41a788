/*
 * Analog-output settings as enums whose members carry explicit integer values rather than
 * declaration positions, so each name maps to a fixed number that can be passed on or compared as
 * is. No member here is 0, so default(T) of any of these enums names none of them.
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
	
	public enum AOCurrentUnits
	{
		Amps = 10342,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}
	
	public enum AODacOffsetSource
	{
		Internal = 10200,
		External = 10167,
	}
	
	public enum AODacReferenceSource
	{
		Internal = 10200,
		External = 10167,
	}
	
	public enum AODataTransferRequestCondition
	{
		OnBoardMemoryEmpty = 10235,
		OnBoardMemoryHalfFullOrLess = 10239,
		OnBoardMemoryNotFull = 10242,
	}
	
	public enum AOFilterDelayUnits
	{
		Seconds = 10364,
		SampleClockPeriods = 10286,
	}
	
	public enum AOFunctionGenerationModulationType
	{
		AM = 14756,
		FM = 14757,
		None = 10230,
	}
	
	public enum AOFunctionGenerationType
	{
		Sine = 14751,
		Triangle = 14752,
		Square = 14753,
		Sawtooth = 14754,
	}
	
	public enum AOIdleOutputBehavior
	{
		ZeroVolts = 12526,
		HighImpedance = 12527,
		MaintainExistingValue = 12528,
	}
	
	public enum AOOutputType
	{
		Voltage = 10322,
		Current = 10134,
		FunctionGeneration = 14750,
	}
	
	/// <summary>
	/// Voltage and Current reuse the values of AOOutputType, and HighImpedance that of
	/// AOIdleOutputBehavior, so casting between these enums keeps the matching name.
	/// </summary>
	public enum AOPowerUpOutputBehavior
	{
		Voltage = 10322,
		Current = 10134,
		HighImpedance = 12527,
	}
	
	public enum AOResolutionUnits
	{
		Bits = 10109,
	}
	
	public enum AOTerminalConfiguration
	{
		Rse = 10083,
		Differential = 10106,
		Pseudodifferential = 12529,
	}
	
	public enum AOVoltageUnits
	{
		Volts = 10348,
		FromCustomScale = 10065,
	}
}
