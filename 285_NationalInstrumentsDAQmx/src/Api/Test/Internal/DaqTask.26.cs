/*
 * Lets tests stand in for a DAQmx task: each explicit IDaqTask member here forwards its arguments
 * to a public delegate property of the same name when that property is non-null, and otherwise
 * does nothing. Getters first write the default of their out type, so an unset delegate yields 0,
 * 0.0, null or the enum value whose number is 0. Setters and resets become silent no-ops when
 * unset. Setting a value does not change later reads unless a test wires the matching Get and Set
 * delegates to shared state. The Ex variants pass deviceNames through unchanged, leaving any
 * per-device handling to the delegate.
 */
using System;

#region using declarations

using NationalInstruments.DAQmx.Api.Internal;

#endregion

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
internal partial class DaqTask: IDaqTask
{
	/// <summary>
	/// A test assigns this to capture channel strings written through the interface; if it is left
	/// null, the write is dropped with no error and no record.
	/// </summary>
	public DaqTask.SetChangeDetectDIFallingEdgePhysicalChansDelegate SetChangeDetectDIFallingEdgePhysicalChans {get; set;}

	/// <summary>
	/// Explicit implementation, so callers reach it only through an IDaqTask reference; on a
	/// DaqTask variable the same name resolves to the property instead.
	/// </summary>
	void IDaqTask.SetChangeDetectDIFallingEdgePhysicalChans(String data)
	{
		// The string is forwarded as given, including null or empty; nothing here checks it.
		if (SetChangeDetectDIFallingEdgePhysicalChans != null)
			SetChangeDetectDIFallingEdgePhysicalChans(data);
	}

	public DaqTask.ResetChangeDetectDIFallingEdgePhysicalChansDelegate ResetChangeDetectDIFallingEdgePhysicalChans {get; set;}

	/// <summary>
	/// Takes no arguments, so a test can only tell the call happened through a side effect of its
	/// own delegate, such as setting a flag.
	/// </summary>
	void IDaqTask.ResetChangeDetectDIFallingEdgePhysicalChans()
	{
		if (ResetChangeDetectDIFallingEdgePhysicalChans != null)
			ResetChangeDetectDIFallingEdgePhysicalChans();
	}

	public DaqTask.GetChangeDetectDITristateDelegate GetChangeDetectDITristate {get; set;}

	void IDaqTask.GetChangeDetectDITristate(out Int32 data)
	{
		// Needed because an out parameter must be assigned on every path, including the branch
		// where the delegate is null; an unset stub therefore reports 0.
		data = default(Int32);
		// A delegate with an out parameter must assign data itself, so its value replaces the 0;
		// if the delegate throws, the exception reaches the caller unchanged.
		if (GetChangeDetectDITristate != null)
			GetChangeDetectDITristate(out data);
	}

	public DaqTask.SetChangeDetectDITristateDelegate SetChangeDetectDITristate {get; set;}

	void IDaqTask.SetChangeDetectDITristate(Int32 data)
	{
		// Any Int32 is passed on, including negative values; no range is enforced.
		if (SetChangeDetectDITristate != null)
			SetChangeDetectDITristate(data);
	}

	public DaqTask.ResetChangeDetectDITristateDelegate ResetChangeDetectDITristate {get; set;}

	void IDaqTask.ResetChangeDetectDITristate()
	{
		// When unset, resetting does nothing and a later GetChangeDetectDITristate still reports
		// 0, not a previously set value.
		if (ResetChangeDetectDITristate != null)
			ResetChangeDetectDITristate();
	}

	public DaqTask.GetOnDemandSimultaneousAOEnableDelegate GetOnDemandSimultaneousAOEnable {get; set;}

	void IDaqTask.GetOnDemandSimultaneousAOEnable(out Int32 data)
	{
		// An unset stub reads back 0. A test expecting a nonzero value must supply the delegate.
		data = default(Int32);
		if (GetOnDemandSimultaneousAOEnable != null)
			GetOnDemandSimultaneousAOEnable(out data);
	}

	/// <summary>
	/// SetOnDemandSimultaneousAOEnable(1) does not change what the getter returns; for round-trip
	/// behaviour a test closes both delegates over one local variable.
	/// </summary>
	public DaqTask.SetOnDemandSimultaneousAOEnableDelegate SetOnDemandSimultaneousAOEnable {get; set;}

	void IDaqTask.SetOnDemandSimultaneousAOEnable(Int32 data)
	{
		if (SetOnDemandSimultaneousAOEnable != null)
			SetOnDemandSimultaneousAOEnable(data);
	}

	public DaqTask.ResetOnDemandSimultaneousAOEnableDelegate ResetOnDemandSimultaneousAOEnable {get; set;}

	void IDaqTask.ResetOnDemandSimultaneousAOEnable()
	{
		if (ResetOnDemandSimultaneousAOEnable != null)
			ResetOnDemandSimultaneousAOEnable();
	}

	public DaqTask.GetImplicitUnderflowBehaviorDelegate GetImplicitUnderflowBehavior {get; set;}

	void IDaqTask.GetImplicitUnderflowBehavior(out UnderflowBehavior data)
	{
		// default(UnderflowBehavior) is the enum value with underlying number 0, whether or not
		// the enum names a member for it.
		data = default(UnderflowBehavior);
		if (GetImplicitUnderflowBehavior != null)
			GetImplicitUnderflowBehavior(out data);
	}

	public DaqTask.SetImplicitUnderflowBehaviorDelegate SetImplicitUnderflowBehavior {get; set;}

	void IDaqTask.SetImplicitUnderflowBehavior(UnderflowBehavior data)
	{
		// Any UnderflowBehavior value, including a cast of an undefined number, is forwarded
		// unchecked.
		if (SetImplicitUnderflowBehavior != null)
			SetImplicitUnderflowBehavior(data);
	}

	public DaqTask.ResetImplicitUnderflowBehaviorDelegate ResetImplicitUnderflowBehavior {get; set;}

	void IDaqTask.ResetImplicitUnderflowBehavior()
	{
		if (ResetImplicitUnderflowBehavior != null)
			ResetImplicitUnderflowBehavior();
	}

	public DaqTask.GetAIConvRateDelegate GetAIConvRate {get; set;}

	void IDaqTask.GetAIConvRate(out Double data)
	{
		// An unset stub yields 0.0, not NaN, so a caller cannot tell "no delegate" from a delegate
		// that returned zero.
		data = default(Double);
		if (GetAIConvRate != null)
			GetAIConvRate(out data);
	}

	public DaqTask.SetAIConvRateDelegate SetAIConvRate {get; set;}

	void IDaqTask.SetAIConvRate(Double data)
	{
		// Doubles pass through unchanged, so NaN, infinity and negative rates reach the delegate
		// as-is.
		if (SetAIConvRate != null)
			SetAIConvRate(data);
	}

	public DaqTask.ResetAIConvRateDelegate ResetAIConvRate {get; set;}

	void IDaqTask.ResetAIConvRate()
	{
		if (ResetAIConvRate != null)
			ResetAIConvRate();
	}

	/// <summary>
	/// The Ex form gives the delegate deviceNames as its first argument, so a test can return
	/// different values per device string.
	/// </summary>
	public DaqTask.GetAIConvRateExDelegate GetAIConvRateEx {get; set;}

	void IDaqTask.GetAIConvRateEx(String deviceNames, out Double data)
	{
		// Written before the null check, so GetAIConvRateEx with "Dev1" and no delegate reports
		// 0.0 whatever name is passed.
		data = default(Double);
		if (GetAIConvRateEx != null)
			GetAIConvRateEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvRateExDelegate SetAIConvRateEx {get; set;}

	void IDaqTask.SetAIConvRateEx(String deviceNames, Double data)
	{
		// The Ex setter and the plain SetAIConvRate are separate properties; assigning one does
		// not make the other respond.
		if (SetAIConvRateEx != null)
			SetAIConvRateEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvRateExDelegate ResetAIConvRateEx {get; set;}

	void IDaqTask.ResetAIConvRateEx(String deviceNames)
	{
		// deviceNames is forwarded even when null; what a null name means is left to the delegate.
		if (ResetAIConvRateEx != null)
			ResetAIConvRateEx(deviceNames);
	}

	public DaqTask.GetAIConvMaxRateDelegate GetAIConvMaxRate {get; set;}

	void IDaqTask.GetAIConvMaxRate(out Double data)
	{
		// With no delegate a caller sees a maximum of 0.0, which is below any positive rate it may
		// compare against.
		data = default(Double);
		if (GetAIConvMaxRate != null)
			GetAIConvMaxRate(out data);
	}

	public DaqTask.GetAIConvMaxRateExDelegate GetAIConvMaxRateEx {get; set;}

	void IDaqTask.GetAIConvMaxRateEx(String deviceNames, out Double data)
	{
		// Same zero default as the non-Ex form; deviceNames has no effect when the delegate is
		// unset.
		data = default(Double);
		if (GetAIConvMaxRateEx != null)
			GetAIConvMaxRateEx(deviceNames, out data);
	}

	public DaqTask.GetAIConvSrcDelegate GetAIConvSrc {get; set;}

	void IDaqTask.GetAIConvSrc(out String data)
	{
		// default(String) is null, so a caller reading an unset source gets null rather than an
		// empty string.
		data = default(String);
		if (GetAIConvSrc != null)
			GetAIConvSrc(out data);
	}

	public DaqTask.SetAIConvSrcDelegate SetAIConvSrc {get; set;}

	void IDaqTask.SetAIConvSrc(String data)
	{
		// The source string is handed over verbatim; no parsing or terminal-name checks happen in
		// this stub.
		if (SetAIConvSrc != null)
			SetAIConvSrc(data);
	}

	public DaqTask.ResetAIConvSrcDelegate ResetAIConvSrc {get; set;}

	void IDaqTask.ResetAIConvSrc()
	{
		// Resetting has no link to GetAIConvSrc, which keeps returning null or whatever its own
		// delegate yields.
		if (ResetAIConvSrc != null)
			ResetAIConvSrc();
	}

	public DaqTask.GetAIConvSrcExDelegate GetAIConvSrcEx {get; set;}

	void IDaqTask.GetAIConvSrcEx(String deviceNames, out String data)
	{
		data = default(String);
		// When the delegate is set, it decides the result, and it may legally assign null.
		if (GetAIConvSrcEx != null)
			GetAIConvSrcEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvSrcExDelegate SetAIConvSrcEx {get; set;}

	void IDaqTask.SetAIConvSrcEx(String deviceNames, String data)
	{
		// Both strings are passed straight through; neither deviceNames nor data is trimmed, split
		// or checked.
		if (SetAIConvSrcEx != null)
			SetAIConvSrcEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvSrcExDelegate ResetAIConvSrcEx {get; set;}

	void IDaqTask.ResetAIConvSrcEx(String deviceNames)
	{
		if (ResetAIConvSrcEx != null)
			ResetAIConvSrcEx(deviceNames);
	}

	public DaqTask.GetAIConvActiveEdgeDelegate GetAIConvActiveEdge {get; set;}

	void IDaqTask.GetAIConvActiveEdge(out Edge1 data)
	{
		// An unset stub reports the Edge1 value whose underlying number is 0.
		data = default(Edge1);
		if (GetAIConvActiveEdge != null)
			GetAIConvActiveEdge(out data);
	}

	public DaqTask.SetAIConvActiveEdgeDelegate SetAIConvActiveEdge {get; set;}

	void IDaqTask.SetAIConvActiveEdge(Edge1 data)
	{
		// The Edge1 value reaches the delegate even if it matches no declared member.
		if (SetAIConvActiveEdge != null)
			SetAIConvActiveEdge(data);
	}

	public DaqTask.ResetAIConvActiveEdgeDelegate ResetAIConvActiveEdge {get; set;}

	void IDaqTask.ResetAIConvActiveEdge()
	{
		if (ResetAIConvActiveEdge != null)
			ResetAIConvActiveEdge();
	}

	public DaqTask.GetAIConvActiveEdgeExDelegate GetAIConvActiveEdgeEx {get; set;}

	void IDaqTask.GetAIConvActiveEdgeEx(String deviceNames, out Edge1 data)
	{
		// The zero Edge1 default holds for every deviceNames value when no delegate is assigned.
		data = default(Edge1);
		if (GetAIConvActiveEdgeEx != null)
			GetAIConvActiveEdgeEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvActiveEdgeExDelegate SetAIConvActiveEdgeEx {get; set;}

	void IDaqTask.SetAIConvActiveEdgeEx(String deviceNames, Edge1 data)
	{
		// Argument order is deviceNames first and data second, matching the delegate's signature.
		if (SetAIConvActiveEdgeEx != null)
			SetAIConvActiveEdgeEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvActiveEdgeExDelegate ResetAIConvActiveEdgeEx {get; set;}

	void IDaqTask.ResetAIConvActiveEdgeEx(String deviceNames)
	{
		if (ResetAIConvActiveEdgeEx != null)
			ResetAIConvActiveEdgeEx(deviceNames);
	}

	public DaqTask.GetAIConvTimebaseDivDelegate GetAIConvTimebaseDiv {get; set;}

	void IDaqTask.GetAIConvTimebaseDiv(out UInt32 data)
	{
		// UInt32 defaults to 0, and being unsigned, a delegate can never hand back a negative
		// value.
		data = default(UInt32);
		if (GetAIConvTimebaseDiv != null)
			GetAIConvTimebaseDiv(out data);
	}

	public DaqTask.SetAIConvTimebaseDivDelegate SetAIConvTimebaseDiv {get; set;}

	void IDaqTask.SetAIConvTimebaseDiv(UInt32 data)
	{
		// Values up to UInt32.MaxValue pass through; nothing here rejects 0.
		if (SetAIConvTimebaseDiv != null)
			SetAIConvTimebaseDiv(data);
	}

	public DaqTask.ResetAIConvTimebaseDivDelegate ResetAIConvTimebaseDiv {get; set;}

	void IDaqTask.ResetAIConvTimebaseDiv()
	{
		if (ResetAIConvTimebaseDiv != null)
			ResetAIConvTimebaseDiv();
	}

	public DaqTask.GetAIConvTimebaseDivExDelegate GetAIConvTimebaseDivEx {get; set;}

	void IDaqTask.GetAIConvTimebaseDivEx(String deviceNames, out UInt32 data)
	{
		// Returns 0u for any device string when unset.
		data = default(UInt32);
		if (GetAIConvTimebaseDivEx != null)
			GetAIConvTimebaseDivEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvTimebaseDivExDelegate SetAIConvTimebaseDivEx {get; set;}

	void IDaqTask.SetAIConvTimebaseDivEx(String deviceNames, UInt32 data)
	{
		if (SetAIConvTimebaseDivEx != null)
			SetAIConvTimebaseDivEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvTimebaseDivExDelegate ResetAIConvTimebaseDivEx {get; set;}

	void IDaqTask.ResetAIConvTimebaseDivEx(String deviceNames)
	{
		if (ResetAIConvTimebaseDivEx != null)
			ResetAIConvTimebaseDivEx(deviceNames);
	}

	public DaqTask.GetAIConvTimebaseSrcDelegate GetAIConvTimebaseSrc {get; set;}

	void IDaqTask.GetAIConvTimebaseSrc(out MIOAIConvertTbSrc data)
	{
		// default(MIOAIConvertTbSrc) is the member numbered 0, or an unnamed 0 if none is
		// declared.
		data = default(MIOAIConvertTbSrc);
		if (GetAIConvTimebaseSrc != null)
			GetAIConvTimebaseSrc(out data);
	}

	public DaqTask.SetAIConvTimebaseSrcDelegate SetAIConvTimebaseSrc {get; set;}

	void IDaqTask.SetAIConvTimebaseSrc(MIOAIConvertTbSrc data)
	{
		// The enum value is forwarded without an Enum.IsDefined check.
		if (SetAIConvTimebaseSrc != null)
			SetAIConvTimebaseSrc(data);
	}

	public DaqTask.ResetAIConvTimebaseSrcDelegate ResetAIConvTimebaseSrc {get; set;}

	void IDaqTask.ResetAIConvTimebaseSrc()
	{
		if (ResetAIConvTimebaseSrc != null)
			ResetAIConvTimebaseSrc();
	}

	public DaqTask.GetAIConvTimebaseSrcExDelegate GetAIConvTimebaseSrcEx {get; set;}

	void IDaqTask.GetAIConvTimebaseSrcEx(String deviceNames, out MIOAIConvertTbSrc data)
	{
		// The same zero default applies per device only because deviceNames is ignored on the
		// unset path.
		data = default(MIOAIConvertTbSrc);
		if (GetAIConvTimebaseSrcEx != null)
			GetAIConvTimebaseSrcEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvTimebaseSrcExDelegate SetAIConvTimebaseSrcEx {get; set;}

	void IDaqTask.SetAIConvTimebaseSrcEx(String deviceNames, MIOAIConvertTbSrc data)
	{
		// Both arguments are forwarded; any device-to-value mapping must live in the delegate.
		if (SetAIConvTimebaseSrcEx != null)
			SetAIConvTimebaseSrcEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvTimebaseSrcExDelegate ResetAIConvTimebaseSrcEx {get; set;}

	void IDaqTask.ResetAIConvTimebaseSrcEx(String deviceNames)
	{
		if (ResetAIConvTimebaseSrcEx != null)
			ResetAIConvTimebaseSrcEx(deviceNames);
	}

	public DaqTask.GetDelayFromSampClkDelayUnitsDelegate GetDelayFromSampClkDelayUnits {get; set;}

	void IDaqTask.GetDelayFromSampClkDelayUnits(out DigitalWidthUnits2 data)
	{
		// An unset stub reports the DigitalWidthUnits2 value numbered 0.
		data = default(DigitalWidthUnits2);
		if (GetDelayFromSampClkDelayUnits != null)
			GetDelayFromSampClkDelayUnits(out data);
	}

	public DaqTask.SetDelayFromSampClkDelayUnitsDelegate SetDelayFromSampClkDelayUnits {get; set;}

	void IDaqTask.SetDelayFromSampClkDelayUnits(DigitalWidthUnits2 data)
	{
		// Changing the units here has no effect on the value GetDelayFromSampClkDelay returns;
		// each member keeps its own delegate.
		if (SetDelayFromSampClkDelayUnits != null)
			SetDelayFromSampClkDelayUnits(data);
	}

	public DaqTask.ResetDelayFromSampClkDelayUnitsDelegate ResetDelayFromSampClkDelayUnits {get; set;}

	void IDaqTask.ResetDelayFromSampClkDelayUnits()
	{
		if (ResetDelayFromSampClkDelayUnits != null)
			ResetDelayFromSampClkDelayUnits();
	}

	public DaqTask.GetDelayFromSampClkDelayUnitsExDelegate GetDelayFromSampClkDelayUnitsEx {get; set;}

	void IDaqTask.GetDelayFromSampClkDelayUnitsEx(String deviceNames, out DigitalWidthUnits2 data)
	{
		data = default(DigitalWidthUnits2);
		// Returns the zero enum value when unset, whatever deviceNames holds.
		if (GetDelayFromSampClkDelayUnitsEx != null)
			GetDelayFromSampClkDelayUnitsEx(deviceNames, out data);
	}

	public DaqTask.SetDelayFromSampClkDelayUnitsExDelegate SetDelayFromSampClkDelayUnitsEx {get; set;}

	void IDaqTask.SetDelayFromSampClkDelayUnitsEx(String deviceNames, DigitalWidthUnits2 data)
	{
		// The delegate sees deviceNames and the units exactly as the caller passed them.
		if (SetDelayFromSampClkDelayUnitsEx != null)
			SetDelayFromSampClkDelayUnitsEx(deviceNames, data);
	}

	public DaqTask.ResetDelayFromSampClkDelayUnitsExDelegate ResetDelayFromSampClkDelayUnitsEx {get; set;}

	void IDaqTask.ResetDelayFromSampClkDelayUnitsEx(String deviceNames)
	{
		if (ResetDelayFromSampClkDelayUnitsEx != null)
			ResetDelayFromSampClkDelayUnitsEx(deviceNames);
	}

	public DaqTask.GetDelayFromSampClkDelayDelegate GetDelayFromSampClkDelay {get; set;}

	void IDaqTask.GetDelayFromSampClkDelay(out Double data)
	{
		// Unset, the delay reads back as 0.0 in whatever units the caller assumes; the stub does
		// no unit conversion.
		data = default(Double);
		if (GetDelayFromSampClkDelay != null)
			GetDelayFromSampClkDelay(out data);
	}

	public DaqTask.SetDelayFromSampClkDelayDelegate SetDelayFromSampClkDelay {get; set;}

	void IDaqTask.SetDelayFromSampClkDelay(Double data)
	{
		// Negative or NaN delays are passed on unchanged.
		if (SetDelayFromSampClkDelay != null)
			SetDelayFromSampClkDelay(data);
	}

	public DaqTask.ResetDelayFromSampClkDelayDelegate ResetDelayFromSampClkDelay {get; set;}

	void IDaqTask.ResetDelayFromSampClkDelay()
	{
		if (ResetDelayFromSampClkDelay != null)
			ResetDelayFromSampClkDelay();
	}

	public DaqTask.GetDelayFromSampClkDelayExDelegate GetDelayFromSampClkDelayEx {get; set;}

	void IDaqTask.GetDelayFromSampClkDelayEx(String deviceNames, out Double data)
	{
		data = default(Double);
		// Gives 0.0 for every device string if no delegate is assigned.
		if (GetDelayFromSampClkDelayEx != null)
			GetDelayFromSampClkDelayEx(deviceNames, out data);
	}

	public DaqTask.SetDelayFromSampClkDelayExDelegate SetDelayFromSampClkDelayEx {get; set;}

	void IDaqTask.SetDelayFromSampClkDelayEx(String deviceNames, Double data)
	{
		// No conversion or scaling is applied between the caller and the delegate.
		if (SetDelayFromSampClkDelayEx != null)
			SetDelayFromSampClkDelayEx(deviceNames, data);
	}

	public DaqTask.ResetDelayFromSampClkDelayExDelegate ResetDelayFromSampClkDelayEx {get; set;}

	void IDaqTask.ResetDelayFromSampClkDelayEx(String deviceNames)
	{
		if (ResetDelayFromSampClkDelayEx != null)
			ResetDelayFromSampClkDelayEx(deviceNames);
	}

	public DaqTask.GetAIConvDigFltrEnableDelegate GetAIConvDigFltrEnable {get; set;}

	void IDaqTask.GetAIConvDigFltrEnable(out Int32 data)
	{
		data = default(Int32);
		// An unset stub reads 0 here as well.
		if (GetAIConvDigFltrEnable != null)
			GetAIConvDigFltrEnable(out data);
	}

	public DaqTask.SetAIConvDigFltrEnableDelegate SetAIConvDigFltrEnable {get; set;}

	void IDaqTask.SetAIConvDigFltrEnable(Int32 data)
	{
		// Any Int32 is passed to the delegate unchanged, not only 0 and 1.
		if (SetAIConvDigFltrEnable != null)
			SetAIConvDigFltrEnable(data);
	}

	public DaqTask.ResetAIConvDigFltrEnableDelegate ResetAIConvDigFltrEnable {get; set;}

	void IDaqTask.ResetAIConvDigFltrEnable()
	{
		if (ResetAIConvDigFltrEnable != null)
			ResetAIConvDigFltrEnable();
	}

	public DaqTask.GetAIConvDigFltrEnableExDelegate GetAIConvDigFltrEnableEx {get; set;}

	void IDaqTask.GetAIConvDigFltrEnableEx(String deviceNames, out Int32 data)
	{
		data = default(Int32);
		// Reports 0 for every device string while the delegate is null.
		if (GetAIConvDigFltrEnableEx != null)
			GetAIConvDigFltrEnableEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvDigFltrEnableExDelegate SetAIConvDigFltrEnableEx {get; set;}

	void IDaqTask.SetAIConvDigFltrEnableEx(String deviceNames, Int32 data)
	{
		if (SetAIConvDigFltrEnableEx != null)
			SetAIConvDigFltrEnableEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvDigFltrEnableExDelegate ResetAIConvDigFltrEnableEx {get; set;}

	void IDaqTask.ResetAIConvDigFltrEnableEx(String deviceNames)
	{
		if (ResetAIConvDigFltrEnableEx != null)
			ResetAIConvDigFltrEnableEx(deviceNames);
	}

	public DaqTask.GetAIConvDigFltrMinPulseWidthDelegate GetAIConvDigFltrMinPulseWidth {get; set;}

	void IDaqTask.GetAIConvDigFltrMinPulseWidth(out Double data)
	{
		data = default(Double);
		// A 0.0 result appears both when unset and when the delegate returns zero.
		if (GetAIConvDigFltrMinPulseWidth != null)
			GetAIConvDigFltrMinPulseWidth(out data);
	}

	public DaqTask.SetAIConvDigFltrMinPulseWidthDelegate SetAIConvDigFltrMinPulseWidth {get; set;}

	void IDaqTask.SetAIConvDigFltrMinPulseWidth(Double data)
	{
		// The width is forwarded without range checks, so zero and negative values reach the
		// delegate.
		if (SetAIConvDigFltrMinPulseWidth != null)
			SetAIConvDigFltrMinPulseWidth(data);
	}

	public DaqTask.ResetAIConvDigFltrMinPulseWidthDelegate ResetAIConvDigFltrMinPulseWidth {get; set;}

	void IDaqTask.ResetAIConvDigFltrMinPulseWidth()
	{
		if (ResetAIConvDigFltrMinPulseWidth != null)
			ResetAIConvDigFltrMinPulseWidth();
	}

	public DaqTask.GetAIConvDigFltrMinPulseWidthExDelegate GetAIConvDigFltrMinPulseWidthEx {get; set;}

	void IDaqTask.GetAIConvDigFltrMinPulseWidthEx(String deviceNames, out Double data)
	{
		data = default(Double);
		// The per-device read falls back to 0.0 whenever no delegate is assigned.
		if (GetAIConvDigFltrMinPulseWidthEx != null)
			GetAIConvDigFltrMinPulseWidthEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvDigFltrMinPulseWidthExDelegate SetAIConvDigFltrMinPulseWidthEx {get; set;}

	void IDaqTask.SetAIConvDigFltrMinPulseWidthEx(String deviceNames, Double data)
	{
		if (SetAIConvDigFltrMinPulseWidthEx != null)
			SetAIConvDigFltrMinPulseWidthEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvDigFltrMinPulseWidthExDelegate ResetAIConvDigFltrMinPulseWidthEx {get; set;}

	void IDaqTask.ResetAIConvDigFltrMinPulseWidthEx(String deviceNames)
	{
		if (ResetAIConvDigFltrMinPulseWidthEx != null)
			ResetAIConvDigFltrMinPulseWidthEx(deviceNames);
	}

	public DaqTask.GetAIConvDigFltrTimebaseSrcDelegate GetAIConvDigFltrTimebaseSrc {get; set;}

	void IDaqTask.GetAIConvDigFltrTimebaseSrc(out String data)
	{
		data = default(String);
		// Null when unset, as with the other string getters.
		if (GetAIConvDigFltrTimebaseSrc != null)
			GetAIConvDigFltrTimebaseSrc(out data);
	}

	public DaqTask.SetAIConvDigFltrTimebaseSrcDelegate SetAIConvDigFltrTimebaseSrc {get; set;}

	void IDaqTask.SetAIConvDigFltrTimebaseSrc(String data)
	{
		// Forwarded verbatim, including null.
		if (SetAIConvDigFltrTimebaseSrc != null)
			SetAIConvDigFltrTimebaseSrc(data);
	}

	public DaqTask.ResetAIConvDigFltrTimebaseSrcDelegate ResetAIConvDigFltrTimebaseSrc {get; set;}

	void IDaqTask.ResetAIConvDigFltrTimebaseSrc()
	{
		if (ResetAIConvDigFltrTimebaseSrc != null)
			ResetAIConvDigFltrTimebaseSrc();
	}

	public DaqTask.GetAIConvDigFltrTimebaseSrcExDelegate GetAIConvDigFltrTimebaseSrcEx {get; set;}

	void IDaqTask.GetAIConvDigFltrTimebaseSrcEx(String deviceNames, out String data)
	{
		data = default(String);
		// The delegate may return different strings per device; unset, every device yields null.
		if (GetAIConvDigFltrTimebaseSrcEx != null)
			GetAIConvDigFltrTimebaseSrcEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvDigFltrTimebaseSrcExDelegate SetAIConvDigFltrTimebaseSrcEx {get; set;}

	void IDaqTask.SetAIConvDigFltrTimebaseSrcEx(String deviceNames, String data)
	{
		// deviceNames and data are forwarded in that order, unmodified.
		if (SetAIConvDigFltrTimebaseSrcEx != null)
			SetAIConvDigFltrTimebaseSrcEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvDigFltrTimebaseSrcExDelegate ResetAIConvDigFltrTimebaseSrcEx {get; set;}

	void IDaqTask.ResetAIConvDigFltrTimebaseSrcEx(String deviceNames)
	{
		if (ResetAIConvDigFltrTimebaseSrcEx != null)
			ResetAIConvDigFltrTimebaseSrcEx(deviceNames);
	}

	public DaqTask.GetAIConvDigFltrTimebaseRateDelegate GetAIConvDigFltrTimebaseRate {get; set;}

	void IDaqTask.GetAIConvDigFltrTimebaseRate(out Double data)
	{
		data = default(Double);
		// Returns 0.0 when unset.
		if (GetAIConvDigFltrTimebaseRate != null)
			GetAIConvDigFltrTimebaseRate(out data);
	}

	public DaqTask.SetAIConvDigFltrTimebaseRateDelegate SetAIConvDigFltrTimebaseRate {get; set;}

	void IDaqTask.SetAIConvDigFltrTimebaseRate(Double data)
	{
		// Setting a rate here does not affect GetAIConvDigFltrMinPulseWidth or any other getter.
		if (SetAIConvDigFltrTimebaseRate != null)
			SetAIConvDigFltrTimebaseRate(data);
	}

	public DaqTask.ResetAIConvDigFltrTimebaseRateDelegate ResetAIConvDigFltrTimebaseRate {get; set;}

	void IDaqTask.ResetAIConvDigFltrTimebaseRate()
	{
		if (ResetAIConvDigFltrTimebaseRate != null)
			ResetAIConvDigFltrTimebaseRate();
	}

	public DaqTask.GetAIConvDigFltrTimebaseRateExDelegate GetAIConvDigFltrTimebaseRateEx {get; set;}

	void IDaqTask.GetAIConvDigFltrTimebaseRateEx(String deviceNames, out Double data)
	{
		data = default(Double);
		// Zero default for every device string when unset.
		if (GetAIConvDigFltrTimebaseRateEx != null)
			GetAIConvDigFltrTimebaseRateEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvDigFltrTimebaseRateExDelegate SetAIConvDigFltrTimebaseRateEx {get; set;}

	void IDaqTask.SetAIConvDigFltrTimebaseRateEx(String deviceNames, Double data)
	{
		// Any double is forwarded, including 0.0.
		if (SetAIConvDigFltrTimebaseRateEx != null)
			SetAIConvDigFltrTimebaseRateEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvDigFltrTimebaseRateExDelegate ResetAIConvDigFltrTimebaseRateEx {get; set;}

	void IDaqTask.ResetAIConvDigFltrTimebaseRateEx(String deviceNames)
	{
		if (ResetAIConvDigFltrTimebaseRateEx != null)
			ResetAIConvDigFltrTimebaseRateEx(deviceNames);
	}

	public DaqTask.GetAIConvDigSyncEnableDelegate GetAIConvDigSyncEnable {get; set;}

	void IDaqTask.GetAIConvDigSyncEnable(out Int32 data)
	{
		data = default(Int32);
		// Reads 0 while the delegate is null.
		if (GetAIConvDigSyncEnable != null)
			GetAIConvDigSyncEnable(out data);
	}

	public DaqTask.SetAIConvDigSyncEnableDelegate SetAIConvDigSyncEnable {get; set;}

	void IDaqTask.SetAIConvDigSyncEnable(Int32 data)
	{
		// The Int32 is passed straight through.
		if (SetAIConvDigSyncEnable != null)
			SetAIConvDigSyncEnable(data);
	}

	public DaqTask.ResetAIConvDigSyncEnableDelegate ResetAIConvDigSyncEnable {get; set;}

	void IDaqTask.ResetAIConvDigSyncEnable()
	{
		// Resetting with no delegate assigned leaves nothing changed and raises no error.
		if (ResetAIConvDigSyncEnable != null)
			ResetAIConvDigSyncEnable();
	}

	public DaqTask.GetAIConvDigSyncEnableExDelegate GetAIConvDigSyncEnableEx {get; set;}

	void IDaqTask.GetAIConvDigSyncEnableEx(String deviceNames, out Int32 data)
	{
		data = default(Int32);
		// Gives 0 per device when unset.
		if (GetAIConvDigSyncEnableEx != null)
			GetAIConvDigSyncEnableEx(deviceNames, out data);
	}

	public DaqTask.SetAIConvDigSyncEnableExDelegate SetAIConvDigSyncEnableEx {get; set;}

	void IDaqTask.SetAIConvDigSyncEnableEx(String deviceNames, Int32 data)
	{
		// Each call reaches the delegate, so a test can count calls or record each deviceNames
		// value.
		if (SetAIConvDigSyncEnableEx != null)
			SetAIConvDigSyncEnableEx(deviceNames, data);
	}

	public DaqTask.ResetAIConvDigSyncEnableExDelegate ResetAIConvDigSyncEnableEx {get; set;}

	void IDaqTask.ResetAIConvDigSyncEnableEx(String deviceNames)
	{
		// deviceNames is forwarded even when empty.
		if (ResetAIConvDigSyncEnableEx != null)
			ResetAIConvDigSyncEnableEx(deviceNames);
	}

	/// <summary>
	/// The public setter lets a test swap or clear the delegate between calls; clearing it makes
	/// the getter fall back to 0.0.
	/// </summary>
	public DaqTask.GetMasterTimebaseRateDelegate GetMasterTimebaseRate {get; set;}

	void IDaqTask.GetMasterTimebaseRate(out Double data)
	{
		data = default(Double);
		// Unset, the rate reads 0.0; when set, the delegate's assignment decides the result.
		if (GetMasterTimebaseRate != null)
			GetMasterTimebaseRate(out data);
	}

	public DaqTask.SetMasterTimebaseRateDelegate SetMasterTimebaseRate {get; set;}

	void IDaqTask.SetMasterTimebaseRate(Double data)
	{
		// The rate is forwarded unchecked, and it is never stored here, so GetMasterTimebaseRate
		// does not echo it.
		if (SetMasterTimebaseRate != null)
			SetMasterTimebaseRate(data);
	}
}
}
