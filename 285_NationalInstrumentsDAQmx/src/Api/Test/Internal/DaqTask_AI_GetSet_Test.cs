/*
 * Stands in for the analog-input attribute calls of IDaqTask by routing each call to a delegate
 * that a test assigns. Every interface method is implemented explicitly and passes its channel
 * name, and any value, to the public delegate property of the same name, and does nothing when
 * that property is null. Each getter first sets its out value to the type's default, so a getter
 * with no delegate reports 0, 0.0 or a null array. No state is kept between calls, so a Set
 * followed by a Get gives back the same value only if the test's own delegates share a variable,
 * and the calls may come in any order.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
	internal partial class DaqTask : IDaqTask
	{
		/// <summary>
		/// Each attribute has a public delegate property that a test can assign, replace or clear
		/// at any time; while it is null, the matching interface call is a silent no-op.
		/// </summary>
		public ResetAILowpassSwitchCapOutClkDivDelegate ResetAILowpassSwitchCapOutClkDiv { get; set; }
		/// <summary>
		/// Explicit implementation lets this method share its name with the property above: code
		/// that calls through IDaqTask reaches this body, while the test assigns the property on
		/// the concrete class.
		/// </summary>
		void IDaqTask.ResetAILowpassSwitchCapOutClkDiv(string channel)
		{
			// The null check is the only guard; the channel string, whether null or empty, is
			// passed on unchanged, and any exception the delegate throws reaches the caller
			// uncaught.
			if (ResetAILowpassSwitchCapOutClkDiv != null)
				ResetAILowpassSwitchCapOutClkDiv(channel);
		}
		/// <summary>
		/// With no delegate assigned, a caller reading this flag gets 0, the Int32 default.
		/// </summary>
		public GetAIDigFltrEnableDelegate GetAIDigFltrEnable { get; set; }
		void IDaqTask.GetAIDigFltrEnable(string channel, out Int32 data)
		{
			// Assigning the out value before the conditional call is required because an out
			// parameter must be definitely assigned on every path, including the one where no
			// delegate is set.
			data = default(Int32);
			// When a delegate is set, it must assign data itself because it takes data as an out
			// argument, so its value replaces the default and the preset 0 is never seen.
			if (GetAIDigFltrEnable != null)
				GetAIDigFltrEnable(channel, out data);
		}
		/// <summary>
		/// Without a delegate the value is thrown away. For example, SetAIDigFltrEnable("ai0", 1)
		/// followed by GetAIDigFltrEnable("ai0", out x) still leaves x at 0.
		/// </summary>
		public SetAIDigFltrEnableDelegate SetAIDigFltrEnable { get; set; }
		void IDaqTask.SetAIDigFltrEnable(string channel, Int32 data)
		{
			if (SetAIDigFltrEnable != null)
				SetAIDigFltrEnable(channel, data);
		}
		/// <summary>
		/// A reset takes only the channel, so a test can check which channel was reset but has no
		/// value to inspect.
		/// </summary>
		public ResetAIDigFltrEnableDelegate ResetAIDigFltrEnable { get; set; }
		void IDaqTask.ResetAIDigFltrEnable(string channel)
		{
			if (ResetAIDigFltrEnable != null)
				ResetAIDigFltrEnable(channel);
		}
		/// <summary>
		/// Each getter has a matching setter and reset delegate, but the three are separate
		/// properties; a test that wants them linked must close over shared state itself.
		/// </summary>
		public GetAIDigFltrTypeDelegate GetAIDigFltrType { get; set; }
		void IDaqTask.GetAIDigFltrType(string channel, out FilterType2 data)
		{
			// If FilterType2 is an enum, its default is the value 0, which need not be one of its
			// named members.
			data = default(FilterType2);
			if (GetAIDigFltrType != null)
				GetAIDigFltrType(channel, out data);
		}
		public SetAIDigFltrTypeDelegate SetAIDigFltrType { get; set; }
		void IDaqTask.SetAIDigFltrType(string channel, FilterType2 data)
		{
			if (SetAIDigFltrType != null)
				SetAIDigFltrType(channel, data);
		}
		public ResetAIDigFltrTypeDelegate ResetAIDigFltrType { get; set; }
		void IDaqTask.ResetAIDigFltrType(string channel)
		{
			if (ResetAIDigFltrType != null)
				ResetAIDigFltrType(channel);
		}
		/// <summary>
		/// This getter uses FilterResponse, while the analog filter getter further down uses
		/// FilterResponse1, so each needs a delegate type whose signature matches its own parameter
		/// type.
		/// </summary>
		public GetAIDigFltrResponseDelegate GetAIDigFltrResponse { get; set; }
		void IDaqTask.GetAIDigFltrResponse(string channel, out FilterResponse data)
		{
			data = default(FilterResponse);
			if (GetAIDigFltrResponse != null)
				GetAIDigFltrResponse(channel, out data);
		}
		public SetAIDigFltrResponseDelegate SetAIDigFltrResponse { get; set; }
		void IDaqTask.SetAIDigFltrResponse(string channel, FilterResponse data)
		{
			if (SetAIDigFltrResponse != null)
				SetAIDigFltrResponse(channel, data);
		}
		public ResetAIDigFltrResponseDelegate ResetAIDigFltrResponse { get; set; }
		void IDaqTask.ResetAIDigFltrResponse(string channel)
		{
			if (ResetAIDigFltrResponse != null)
				ResetAIDigFltrResponse(channel);
		}
		/// <summary>
		/// An unset order getter reports 0u; a test that expects a real filter order has to assign
		/// this delegate.
		/// </summary>
		public GetAIDigFltrOrderDelegate GetAIDigFltrOrder { get; set; }
		void IDaqTask.GetAIDigFltrOrder(string channel, out UInt32 data)
		{
			data = default(UInt32);
			if (GetAIDigFltrOrder != null)
				GetAIDigFltrOrder(channel, out data);
		}
		public SetAIDigFltrOrderDelegate SetAIDigFltrOrder { get; set; }
		void IDaqTask.SetAIDigFltrOrder(string channel, UInt32 data)
		{
			if (SetAIDigFltrOrder != null)
				SetAIDigFltrOrder(channel, data);
		}
		public ResetAIDigFltrOrderDelegate ResetAIDigFltrOrder { get; set; }
		void IDaqTask.ResetAIDigFltrOrder(string channel)
		{
			if (ResetAIDigFltrOrder != null)
				ResetAIDigFltrOrder(channel);
		}
		/// <summary>
		/// Like every Double getter here, this one yields 0.0 when unset, so a cutoff frequency of
		/// 0.0 may mean either that nothing was configured or that the delegate returned 0.0.
		/// </summary>
		public GetAIDigFltrLowpassCutoffFreqDelegate GetAIDigFltrLowpassCutoffFreq { get; set; }
		void IDaqTask.GetAIDigFltrLowpassCutoffFreq(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIDigFltrLowpassCutoffFreq != null)
				GetAIDigFltrLowpassCutoffFreq(channel, out data);
		}
		public SetAIDigFltrLowpassCutoffFreqDelegate SetAIDigFltrLowpassCutoffFreq { get; set; }
		void IDaqTask.SetAIDigFltrLowpassCutoffFreq(string channel, Double data)
		{
			if (SetAIDigFltrLowpassCutoffFreq != null)
				SetAIDigFltrLowpassCutoffFreq(channel, data);
		}
		public ResetAIDigFltrLowpassCutoffFreqDelegate ResetAIDigFltrLowpassCutoffFreq { get; set; }
		void IDaqTask.ResetAIDigFltrLowpassCutoffFreq(string channel)
		{
			if (ResetAIDigFltrLowpassCutoffFreq != null)
				ResetAIDigFltrLowpassCutoffFreq(channel);
		}
		/// <summary>
		/// The high-pass cutoff is independent of the low-pass cutoff above: each has its own
		/// delegate, and nothing here checks how the two values relate.
		/// </summary>
		public GetAIDigFltrHighpassCutoffFreqDelegate GetAIDigFltrHighpassCutoffFreq { get; set; }
		void IDaqTask.GetAIDigFltrHighpassCutoffFreq(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIDigFltrHighpassCutoffFreq != null)
				GetAIDigFltrHighpassCutoffFreq(channel, out data);
		}
		public SetAIDigFltrHighpassCutoffFreqDelegate SetAIDigFltrHighpassCutoffFreq { get; set; }
		void IDaqTask.SetAIDigFltrHighpassCutoffFreq(string channel, Double data)
		{
			if (SetAIDigFltrHighpassCutoffFreq != null)
				SetAIDigFltrHighpassCutoffFreq(channel, data);
		}
		public ResetAIDigFltrHighpassCutoffFreqDelegate ResetAIDigFltrHighpassCutoffFreq { get; set; }
		void IDaqTask.ResetAIDigFltrHighpassCutoffFreq(string channel)
		{
			if (ResetAIDigFltrHighpassCutoffFreq != null)
				ResetAIDigFltrHighpassCutoffFreq(channel);
		}
		/// <summary>
		/// The band-pass centre and width below are stored and returned separately, so a test must
		/// assign both getters for a full band to be reported.
		/// </summary>
		public GetAIDigFltrBandpassCenterFreqDelegate GetAIDigFltrBandpassCenterFreq { get; set; }
		void IDaqTask.GetAIDigFltrBandpassCenterFreq(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIDigFltrBandpassCenterFreq != null)
				GetAIDigFltrBandpassCenterFreq(channel, out data);
		}
		public SetAIDigFltrBandpassCenterFreqDelegate SetAIDigFltrBandpassCenterFreq { get; set; }
		void IDaqTask.SetAIDigFltrBandpassCenterFreq(string channel, Double data)
		{
			if (SetAIDigFltrBandpassCenterFreq != null)
				SetAIDigFltrBandpassCenterFreq(channel, data);
		}
		public ResetAIDigFltrBandpassCenterFreqDelegate ResetAIDigFltrBandpassCenterFreq { get; set; }
		void IDaqTask.ResetAIDigFltrBandpassCenterFreq(string channel)
		{
			if (ResetAIDigFltrBandpassCenterFreq != null)
				ResetAIDigFltrBandpassCenterFreq(channel);
		}
		public GetAIDigFltrBandpassWidthDelegate GetAIDigFltrBandpassWidth { get; set; }
		void IDaqTask.GetAIDigFltrBandpassWidth(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIDigFltrBandpassWidth != null)
				GetAIDigFltrBandpassWidth(channel, out data);
		}
		public SetAIDigFltrBandpassWidthDelegate SetAIDigFltrBandpassWidth { get; set; }
		void IDaqTask.SetAIDigFltrBandpassWidth(string channel, Double data)
		{
			if (SetAIDigFltrBandpassWidth != null)
				SetAIDigFltrBandpassWidth(channel, data);
		}
		public ResetAIDigFltrBandpassWidthDelegate ResetAIDigFltrBandpassWidth { get; set; }
		void IDaqTask.ResetAIDigFltrBandpassWidth(string channel)
		{
			if (ResetAIDigFltrBandpassWidth != null)
				ResetAIDigFltrBandpassWidth(channel);
		}
		/// <summary>
		/// The notch centre frequency and notch width follow the same pattern as the band-pass
		/// pair, with four separate getter and setter delegates.
		/// </summary>
		public GetAIDigFltrNotchCenterFreqDelegate GetAIDigFltrNotchCenterFreq { get; set; }
		void IDaqTask.GetAIDigFltrNotchCenterFreq(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIDigFltrNotchCenterFreq != null)
				GetAIDigFltrNotchCenterFreq(channel, out data);
		}
		public SetAIDigFltrNotchCenterFreqDelegate SetAIDigFltrNotchCenterFreq { get; set; }
		void IDaqTask.SetAIDigFltrNotchCenterFreq(string channel, Double data)
		{
			if (SetAIDigFltrNotchCenterFreq != null)
				SetAIDigFltrNotchCenterFreq(channel, data);
		}
		public ResetAIDigFltrNotchCenterFreqDelegate ResetAIDigFltrNotchCenterFreq { get; set; }
		void IDaqTask.ResetAIDigFltrNotchCenterFreq(string channel)
		{
			if (ResetAIDigFltrNotchCenterFreq != null)
				ResetAIDigFltrNotchCenterFreq(channel);
		}
		public GetAIDigFltrNotchWidthDelegate GetAIDigFltrNotchWidth { get; set; }
		void IDaqTask.GetAIDigFltrNotchWidth(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIDigFltrNotchWidth != null)
				GetAIDigFltrNotchWidth(channel, out data);
		}
		public SetAIDigFltrNotchWidthDelegate SetAIDigFltrNotchWidth { get; set; }
		void IDaqTask.SetAIDigFltrNotchWidth(string channel, Double data)
		{
			if (SetAIDigFltrNotchWidth != null)
				SetAIDigFltrNotchWidth(channel, data);
		}
		public ResetAIDigFltrNotchWidthDelegate ResetAIDigFltrNotchWidth { get; set; }
		void IDaqTask.ResetAIDigFltrNotchWidth(string channel)
		{
			if (ResetAIDigFltrNotchWidth != null)
				ResetAIDigFltrNotchWidth(channel);
		}
		/// <summary>
		/// Of the coefficient calls, only this getter can return an array to the caller, and that
		/// array is whatever the delegate assigns.
		/// </summary>
		public GetAIDigFltrCoeffDelegate GetAIDigFltrCoeff { get; set; }
		void IDaqTask.GetAIDigFltrCoeff(string channel, out Double[] data)
		{
			// The default for Double[] is null, not an empty array, so a caller that reads Length
			// on the result of an unset getter fails with a null reference.
			data = default(Double[]);
			if (GetAIDigFltrCoeff != null)
				GetAIDigFltrCoeff(channel, out data);
		}
		public SetAIDigFltrCoeffDelegate SetAIDigFltrCoeff { get; set; }
		/// <summary>
		/// Arrays are reference types, so the delegate receives the caller's own array instance;
		/// any change one side makes to its elements is visible to the other.
		/// </summary>
		void IDaqTask.SetAIDigFltrCoeff(string channel, Double[] data)
		{
			if (SetAIDigFltrCoeff != null)
				SetAIDigFltrCoeff(channel, data);
		}
		public ResetAIDigFltrCoeffDelegate ResetAIDigFltrCoeff { get; set; }
		void IDaqTask.ResetAIDigFltrCoeff(string channel)
		{
			if (ResetAIDigFltrCoeff != null)
				ResetAIDigFltrCoeff(channel);
		}
		/// <summary>
		/// This enable flag is separate from the digital filter enable above; setting one delegate
		/// has no effect on what the other getter returns.
		/// </summary>
		public GetAIFilterEnableDelegate GetAIFilterEnable { get; set; }
		void IDaqTask.GetAIFilterEnable(string channel, out Int32 data)
		{
			data = default(Int32);
			if (GetAIFilterEnable != null)
				GetAIFilterEnable(channel, out data);
		}
		public SetAIFilterEnableDelegate SetAIFilterEnable { get; set; }
		void IDaqTask.SetAIFilterEnable(string channel, Int32 data)
		{
			if (SetAIFilterEnable != null)
				SetAIFilterEnable(channel, data);
		}
		public ResetAIFilterEnableDelegate ResetAIFilterEnable { get; set; }
		void IDaqTask.ResetAIFilterEnable(string channel)
		{
			if (ResetAIFilterEnable != null)
				ResetAIFilterEnable(channel);
		}
		public GetAIFilterFreqDelegate GetAIFilterFreq { get; set; }
		void IDaqTask.GetAIFilterFreq(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIFilterFreq != null)
				GetAIFilterFreq(channel, out data);
		}
		public SetAIFilterFreqDelegate SetAIFilterFreq { get; set; }
		void IDaqTask.SetAIFilterFreq(string channel, Double data)
		{
			if (SetAIFilterFreq != null)
				SetAIFilterFreq(channel, data);
		}
		public ResetAIFilterFreqDelegate ResetAIFilterFreq { get; set; }
		void IDaqTask.ResetAIFilterFreq(string channel)
		{
			if (ResetAIFilterFreq != null)
				ResetAIFilterFreq(channel);
		}
		/// <summary>
		/// The out value is FilterResponse1, which is a different type from the FilterResponse used
		/// by the digital filter response calls.
		/// </summary>
		public GetAIFilterResponseDelegate GetAIFilterResponse { get; set; }
		void IDaqTask.GetAIFilterResponse(string channel, out FilterResponse1 data)
		{
			data = default(FilterResponse1);
			if (GetAIFilterResponse != null)
				GetAIFilterResponse(channel, out data);
		}
		public SetAIFilterResponseDelegate SetAIFilterResponse { get; set; }
		void IDaqTask.SetAIFilterResponse(string channel, FilterResponse1 data)
		{
			if (SetAIFilterResponse != null)
				SetAIFilterResponse(channel, data);
		}
		public ResetAIFilterResponseDelegate ResetAIFilterResponse { get; set; }
		void IDaqTask.ResetAIFilterResponse(string channel)
		{
			if (ResetAIFilterResponse != null)
				ResetAIFilterResponse(channel);
		}
		public GetAIFilterOrderDelegate GetAIFilterOrder { get; set; }
		void IDaqTask.GetAIFilterOrder(string channel, out UInt32 data)
		{
			data = default(UInt32);
			if (GetAIFilterOrder != null)
				GetAIFilterOrder(channel, out data);
		}
		public SetAIFilterOrderDelegate SetAIFilterOrder { get; set; }
		void IDaqTask.SetAIFilterOrder(string channel, UInt32 data)
		{
			if (SetAIFilterOrder != null)
				SetAIFilterOrder(channel, data);
		}
		public ResetAIFilterOrderDelegate ResetAIFilterOrder { get; set; }
		void IDaqTask.ResetAIFilterOrder(string channel)
		{
			if (ResetAIFilterOrder != null)
				ResetAIFilterOrder(channel);
		}
		/// <summary>
		/// The filter delay is a Double that defaults to 0.0; its units are reported through a
		/// separate getter, so nothing here pairs the number with a unit.
		/// </summary>
		public GetAIFilterDelayDelegate GetAIFilterDelay { get; set; }
		void IDaqTask.GetAIFilterDelay(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIFilterDelay != null)
				GetAIFilterDelay(channel, out data);
		}
		/// <summary>
		/// The units getter defaults to the DigitalWidthUnits4 default value, which is independent
		/// of whatever the delay getter above returns.
		/// </summary>
		public GetAIFilterDelayUnitsDelegate GetAIFilterDelayUnits { get; set; }
		void IDaqTask.GetAIFilterDelayUnits(string channel, out DigitalWidthUnits4 data)
		{
			data = default(DigitalWidthUnits4);
			if (GetAIFilterDelayUnits != null)
				GetAIFilterDelayUnits(channel, out data);
		}
		public SetAIFilterDelayUnitsDelegate SetAIFilterDelayUnits { get; set; }
		void IDaqTask.SetAIFilterDelayUnits(string channel, DigitalWidthUnits4 data)
		{
			if (SetAIFilterDelayUnits != null)
				SetAIFilterDelayUnits(channel, data);
		}
		public ResetAIFilterDelayUnitsDelegate ResetAIFilterDelayUnits { get; set; }
		void IDaqTask.ResetAIFilterDelayUnits(string channel)
		{
			if (ResetAIFilterDelayUnits != null)
				ResetAIFilterDelayUnits(channel);
		}
		/// <summary>
		/// The remove-delay flag is an Int32 like the other enable flags in this class, and it
		/// reads back as 0 when unset.
		/// </summary>
		public GetAIRemoveFilterDelayDelegate GetAIRemoveFilterDelay { get; set; }
		void IDaqTask.GetAIRemoveFilterDelay(string channel, out Int32 data)
		{
			data = default(Int32);
			if (GetAIRemoveFilterDelay != null)
				GetAIRemoveFilterDelay(channel, out data);
		}
		public SetAIRemoveFilterDelayDelegate SetAIRemoveFilterDelay { get; set; }
		void IDaqTask.SetAIRemoveFilterDelay(string channel, Int32 data)
		{
			if (SetAIRemoveFilterDelay != null)
				SetAIRemoveFilterDelay(channel, data);
		}
		public ResetAIRemoveFilterDelayDelegate ResetAIRemoveFilterDelay { get; set; }
		void IDaqTask.ResetAIRemoveFilterDelay(string channel)
		{
			if (ResetAIRemoveFilterDelay != null)
				ResetAIRemoveFilterDelay(channel);
		}
		/// <summary>
		/// The delay adjustment is a Double that is stored and reset separately from the delay and
		/// its units.
		/// </summary>
		public GetAIFilterDelayAdjustmentDelegate GetAIFilterDelayAdjustment { get; set; }
		void IDaqTask.GetAIFilterDelayAdjustment(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIFilterDelayAdjustment != null)
				GetAIFilterDelayAdjustment(channel, out data);
		}
		public SetAIFilterDelayAdjustmentDelegate SetAIFilterDelayAdjustment { get; set; }
		void IDaqTask.SetAIFilterDelayAdjustment(string channel, Double data)
		{
			if (SetAIFilterDelayAdjustment != null)
				SetAIFilterDelayAdjustment(channel, data);
		}
		public ResetAIFilterDelayAdjustmentDelegate ResetAIFilterDelayAdjustment { get; set; }
		void IDaqTask.ResetAIFilterDelayAdjustment(string channel)
		{
			if (ResetAIFilterDelayAdjustment != null)
				ResetAIFilterDelayAdjustment(channel);
		}
		/// <summary>
		/// An unset averaging window size reads as 0u; nothing here rejects a window of 0 passed to
		/// the setter.
		/// </summary>
		public GetAIAveragingWinSizeDelegate GetAIAveragingWinSize { get; set; }
		void IDaqTask.GetAIAveragingWinSize(string channel, out UInt32 data)
		{
			data = default(UInt32);
			if (GetAIAveragingWinSize != null)
				GetAIAveragingWinSize(channel, out data);
		}
		public SetAIAveragingWinSizeDelegate SetAIAveragingWinSize { get; set; }
		void IDaqTask.SetAIAveragingWinSize(string channel, UInt32 data)
		{
			if (SetAIAveragingWinSize != null)
				SetAIAveragingWinSize(channel, data);
		}
		public ResetAIAveragingWinSizeDelegate ResetAIAveragingWinSize { get; set; }
		void IDaqTask.ResetAIAveragingWinSize(string channel)
		{
			if (ResetAIAveragingWinSize != null)
				ResetAIAveragingWinSize(channel);
		}
		/// <summary>
		/// The resolution, raw sample size and justification getters that follow each return only
		/// their own defaults unless the test assigns the matching delegate.
		/// </summary>
		public GetAIResolutionUnitsDelegate GetAIResolutionUnits { get; set; }
		void IDaqTask.GetAIResolutionUnits(string channel, out ResolutionType1 data)
		{
			data = default(ResolutionType1);
			if (GetAIResolutionUnits != null)
				GetAIResolutionUnits(channel, out data);
		}
		/// <summary>
		/// The resolution value and its units come from two separate delegates, so a test can
		/// report a number with units that do not match it.
		/// </summary>
		public GetAIResolutionDelegate GetAIResolution { get; set; }
		void IDaqTask.GetAIResolution(string channel, out Double data)
		{
			data = default(Double);
			if (GetAIResolution != null)
				GetAIResolution(channel, out data);
		}
		public GetAIRawSampSizeDelegate GetAIRawSampSize { get; set; }
		void IDaqTask.GetAIRawSampSize(string channel, out UInt32 data)
		{
			data = default(UInt32);
			if (GetAIRawSampSize != null)
				GetAIRawSampSize(channel, out data);
		}
		/// <summary>
		/// The result is DataJustification1's default value unless this delegate is set.
		/// </summary>
		public GetAIRawSampJustificationDelegate GetAIRawSampJustification { get; set; }
		void IDaqTask.GetAIRawSampJustification(string channel, out DataJustification1 data)
		{
			data = default(DataJustification1);
			if (GetAIRawSampJustification != null)
				GetAIRawSampJustification(channel, out data);
		}
		/// <summary>
		/// The ADC timing mode uses the ADCTimingMode type, while the custom timing mode below is a
		/// plain UInt32, so each needs its own delegate type.
		/// </summary>
		public GetAIADCTimingModeDelegate GetAIADCTimingMode { get; set; }
		void IDaqTask.GetAIADCTimingMode(string channel, out ADCTimingMode data)
		{
			data = default(ADCTimingMode);
			if (GetAIADCTimingMode != null)
				GetAIADCTimingMode(channel, out data);
		}
		public SetAIADCTimingModeDelegate SetAIADCTimingMode { get; set; }
		void IDaqTask.SetAIADCTimingMode(string channel, ADCTimingMode data)
		{
			if (SetAIADCTimingMode != null)
				SetAIADCTimingMode(channel, data);
		}
		public ResetAIADCTimingModeDelegate ResetAIADCTimingMode { get; set; }
		void IDaqTask.ResetAIADCTimingMode(string channel)
		{
			if (ResetAIADCTimingMode != null)
				ResetAIADCTimingMode(channel);
		}
		/// <summary>
		/// An unset custom timing mode reads as 0u.
		/// </summary>
		public GetAIADCCustomTimingModeDelegate GetAIADCCustomTimingMode { get; set; }
		void IDaqTask.GetAIADCCustomTimingMode(string channel, out UInt32 data)
		{
			data = default(UInt32);
			if (GetAIADCCustomTimingMode != null)
				GetAIADCCustomTimingMode(channel, out data);
		}
		public SetAIADCCustomTimingModeDelegate SetAIADCCustomTimingMode { get; set; }
		void IDaqTask.SetAIADCCustomTimingMode(string channel, UInt32 data)
		{
			if (SetAIADCCustomTimingMode != null)
				SetAIADCCustomTimingMode(channel, data);
		}
		public ResetAIADCCustomTimingModeDelegate ResetAIADCCustomTimingMode { get; set; }
		void IDaqTask.ResetAIADCCustomTimingMode(string channel)
		{
			if (ResetAIADCCustomTimingMode != null)
				ResetAIADCCustomTimingMode(channel);
		}
		/// <summary>
		/// The dither flag follows the Int32 on-off pattern: 0 when unset, otherwise whatever the
		/// delegate assigns.
		/// </summary>
		public GetAIDitherEnableDelegate GetAIDitherEnable { get; set; }
		void IDaqTask.GetAIDitherEnable(string channel, out Int32 data)
		{
			data = default(Int32);
			if (GetAIDitherEnable != null)
				GetAIDitherEnable(channel, out data);
		}
		public SetAIDitherEnableDelegate SetAIDitherEnable { get; set; }
		void IDaqTask.SetAIDitherEnable(string channel, Int32 data)
		{
			if (SetAIDitherEnable != null)
				SetAIDitherEnable(channel, data);
		}
		public ResetAIDitherEnableDelegate ResetAIDitherEnable { get; set; }
		void IDaqTask.ResetAIDitherEnable(string channel)
		{
			if (ResetAIDitherEnable != null)
				ResetAIDitherEnable(channel);
		}
		/// <summary>
		/// An unset delegate makes this report 0, so code that branches on valid calibration info
		/// takes its 0 path.
		/// </summary>
		public GetAIChanCalHasValidCalInfoDelegate GetAIChanCalHasValidCalInfo { get; set; }
		void IDaqTask.GetAIChanCalHasValidCalInfo(string channel, out Int32 data)
		{
			data = default(Int32);
			if (GetAIChanCalHasValidCalInfo != null)
				GetAIChanCalHasValidCalInfo(channel, out data);
		}
		/// <summary>
		/// The enable-calibration and apply-if-expired flags are separate Int32 attributes, each
		/// with its own get, set and reset delegates.
		/// </summary>
		public GetAIChanCalEnableCalDelegate GetAIChanCalEnableCal { get; set; }
		void IDaqTask.GetAIChanCalEnableCal(string channel, out Int32 data)
		{
			data = default(Int32);
			if (GetAIChanCalEnableCal != null)
				GetAIChanCalEnableCal(channel, out data);
		}
		public SetAIChanCalEnableCalDelegate SetAIChanCalEnableCal { get; set; }
		void IDaqTask.SetAIChanCalEnableCal(string channel, Int32 data)
		{
			if (SetAIChanCalEnableCal != null)
				SetAIChanCalEnableCal(channel, data);
		}
		public ResetAIChanCalEnableCalDelegate ResetAIChanCalEnableCal { get; set; }
		void IDaqTask.ResetAIChanCalEnableCal(string channel)
		{
			if (ResetAIChanCalEnableCal != null)
				ResetAIChanCalEnableCal(channel);
		}
		public GetAIChanCalApplyCalIfExpDelegate GetAIChanCalApplyCalIfExp { get; set; }
		void IDaqTask.GetAIChanCalApplyCalIfExp(string channel, out Int32 data)
		{
			data = default(Int32);
			if (GetAIChanCalApplyCalIfExp != null)
				GetAIChanCalApplyCalIfExp(channel, out data);
		}
		public SetAIChanCalApplyCalIfExpDelegate SetAIChanCalApplyCalIfExp { get; set; }
		void IDaqTask.SetAIChanCalApplyCalIfExp(string channel, Int32 data)
		{
			if (SetAIChanCalApplyCalIfExp != null)
				SetAIChanCalApplyCalIfExp(channel, data);
		}
		public ResetAIChanCalApplyCalIfExpDelegate ResetAIChanCalApplyCalIfExp { get; set; }
		void IDaqTask.ResetAIChanCalApplyCalIfExp(string channel)
		{
			if (ResetAIChanCalApplyCalIfExp != null)
				ResetAIChanCalApplyCalIfExp(channel);
		}
		/// <summary>
		/// The scale type's default is ScaleType3's default value, and nothing here ties it to the
		/// table or polynomial arrays below.
		/// </summary>
		public GetAIChanCalScaleTypeDelegate GetAIChanCalScaleType { get; set; }
		void IDaqTask.GetAIChanCalScaleType(string channel, out ScaleType3 data)
		{
			data = default(ScaleType3);
			if (GetAIChanCalScaleType != null)
				GetAIChanCalScaleType(channel, out data);
		}
		public SetAIChanCalScaleTypeDelegate SetAIChanCalScaleType { get; set; }
		void IDaqTask.SetAIChanCalScaleType(string channel, ScaleType3 data)
		{
			if (SetAIChanCalScaleType != null)
				SetAIChanCalScaleType(channel, data);
		}
		public ResetAIChanCalScaleTypeDelegate ResetAIChanCalScaleType { get; set; }
		void IDaqTask.ResetAIChanCalScaleType(string channel)
		{
			if (ResetAIChanCalScaleType != null)
				ResetAIChanCalScaleType(channel);
		}
		/// <summary>
		/// The pre-scaled values default to null like every array getter here.
		/// </summary>
		public GetAIChanCalTablePreScaledValsDelegate GetAIChanCalTablePreScaledVals { get; set; }
		void IDaqTask.GetAIChanCalTablePreScaledVals(string channel, out Double[] data)
		{
			data = default(Double[]);
			if (GetAIChanCalTablePreScaledVals != null)
				GetAIChanCalTablePreScaledVals(channel, out data);
		}
		public SetAIChanCalTablePreScaledValsDelegate SetAIChanCalTablePreScaledVals { get; set; }
		void IDaqTask.SetAIChanCalTablePreScaledVals(string channel, Double[] data)
		{
			if (SetAIChanCalTablePreScaledVals != null)
				SetAIChanCalTablePreScaledVals(channel, data);
		}
		public ResetAIChanCalTablePreScaledValsDelegate ResetAIChanCalTablePreScaledVals { get; set; }
		void IDaqTask.ResetAIChanCalTablePreScaledVals(string channel)
		{
			if (ResetAIChanCalTablePreScaledVals != null)
				ResetAIChanCalTablePreScaledVals(channel);
		}
		/// <summary>
		/// Nothing here checks that the scaled and pre-scaled arrays have the same length; each
		/// getter returns only what its own delegate assigns, or null.
		/// </summary>
		public GetAIChanCalTableScaledValsDelegate GetAIChanCalTableScaledVals { get; set; }
		void IDaqTask.GetAIChanCalTableScaledVals(string channel, out Double[] data)
		{
			data = default(Double[]);
			if (GetAIChanCalTableScaledVals != null)
				GetAIChanCalTableScaledVals(channel, out data);
		}
		public SetAIChanCalTableScaledValsDelegate SetAIChanCalTableScaledVals { get; set; }
		/// <summary>
		/// The setter hands over the caller's array reference, so a test that keeps it will see any
		/// later change the caller makes to its elements.
		/// </summary>
		void IDaqTask.SetAIChanCalTableScaledVals(string channel, Double[] data)
		{
			if (SetAIChanCalTableScaledVals != null)
				SetAIChanCalTableScaledVals(channel, data);
		}
		public ResetAIChanCalTableScaledValsDelegate ResetAIChanCalTableScaledVals { get; set; }
		void IDaqTask.ResetAIChanCalTableScaledVals(string channel)
		{
			if (ResetAIChanCalTableScaledVals != null)
				ResetAIChanCalTableScaledVals(channel);
		}
		/// <summary>
		/// The forward polynomial coefficients are returned as the delegate's array, or null when
		/// no delegate is set.
		/// </summary>
		public GetAIChanCalPolyForwardCoeffDelegate GetAIChanCalPolyForwardCoeff { get; set; }
		void IDaqTask.GetAIChanCalPolyForwardCoeff(string channel, out Double[] data)
		{
			data = default(Double[]);
			if (GetAIChanCalPolyForwardCoeff != null)
				GetAIChanCalPolyForwardCoeff(channel, out data);
		}
		public SetAIChanCalPolyForwardCoeffDelegate SetAIChanCalPolyForwardCoeff { get; set; }
		/// <summary>
		/// Like the other array setters, this passes data through even when it is null or empty;
		/// only the delegate can decide what to do with such input.
		/// </summary>
		void IDaqTask.SetAIChanCalPolyForwardCoeff(string channel, Double[] data)
		{
			if (SetAIChanCalPolyForwardCoeff != null)
				SetAIChanCalPolyForwardCoeff(channel, data);
		}
	}
}
