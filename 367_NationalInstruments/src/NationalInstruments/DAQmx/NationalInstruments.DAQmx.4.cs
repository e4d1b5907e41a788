/*
 * Trigger, timestamp, TEDS and pulse option enums with fixed integer members, most of which reuse
 * numbers from other groups. AC 10045 and DC 10050 are the AICoupling values, Rising 10280 and
 * Falling 10171 match the counter edge enums, and the polarity enums share ActiveHigh 10095 and
 * ActiveLow 10096. A delegate follows outside the namespace.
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
	
	public enum BasicTedsDataOption
	{
		WriteToEeprom = 12538,
		WriteToProm = 12539,
		DoNotWrite = 12540,
	}
	
	public enum ArmStartTriggerTimestampTimescale
	{
		HostTime = 16126,
		IODeviceTime = 16127,
	}
	
	public enum AdvanceCompleteEventPulsePolarity
	{
		ActiveHigh = 10095,
		ActiveLow = 10096,
	}
	
	public enum AdvanceTriggerPulsePolarity
	{
		ActiveHigh = 10095,
		ActiveLow = 10096,
	}
	
	public enum AdvanceTriggerPulseWidthUnits
	{
		Seconds = 10364,
	}
	
	public enum AnalogEdgePauseTriggerCoupling
	{
		AC = 10045,
		DC = 10050,
	}
	
	public enum AnalogEdgeReferenceTriggerCoupling
	{
		AC = 10045,
		DC = 10050,
	}
	
	public enum AnalogEdgeReferenceTriggerSlope
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum AnalogEdgeStartTriggerCoupling
	{
		AC = 10045,
		DC = 10050,
	}
	
	public enum AnalogEdgeStartTriggerSlope
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum AnalogLevelPauseTriggerCondition
	{
		AboveLevel = 10093,
		BelowLevel = 10107,
	}
	
	public enum AnalogMultiEdgeReferenceTriggerCoupling
	{
		AC = 10045,
		DC = 10050,
	}
	
	public enum AnalogMultiEdgeReferenceTriggerSlope
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	public enum AnalogMultiEdgeStartTriggerCoupling
	{
		AC = 10045,
		DC = 10050,
	}
	
	public enum AnalogMultiEdgeStartTriggerSlope
	{
		Rising = 10280,
		Falling = 10171,
	}
	
	/// <summary>
	/// InsideWindow and OutsideWindow (10199, 10251) share no value with the EnteringWindow and
	/// LeavingWindow members of the start and reference window enums. A cast between a pause
	/// condition and those conditions therefore gives an unnamed value.
	/// </summary>
	public enum AnalogWindowPauseTriggerCondition
	{
		InsideWindow = 10199,
		OutsideWindow = 10251,
	}
	
	public enum AnalogWindowPauseTriggerCoupling
	{
		AC = 10045,
		DC = 10050,
	}
	
	public enum AnalogWindowReferenceTriggerCondition
	{
		EnteringWindow = 10163,
		LeavingWindow = 10208,
	}
	
	public enum AnalogWindowReferenceTriggerCoupling
	{
		AC = 10045,
		DC = 10050,
	}
	
	public enum AnalogWindowStartTriggerCondition
	{
		EnteringWindow = 10163,
		LeavingWindow = 10208,
	}
	
	public enum AnalogWindowStartTriggerCoupling
	{
		AC = 10045,
		DC = 10050,
	}
}

/// <summary>
/// Declared after the namespace closes, so it lives in the global namespace and is named without a
/// NationalInstruments.DAQmx qualifier. Being internal, it is visible only inside its own assembly;
/// it returns nothing and takes one object argument.
/// </summary>
internal delegate void EventObserverCallbackDelegate(object callbackData);
