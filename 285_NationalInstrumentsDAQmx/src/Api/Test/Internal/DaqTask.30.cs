/*
 * Lets tests stand in for the reference-trigger and advanced-trigger settings of a DAQmx task by
 * plugging a delegate into a public property for each setting. Every explicit IDaqTask method here
 * hands its arguments to the property of the same name and returns whatever that delegate
 * produces. Get methods first store a default in their out parameter, so an unassigned property
 * yields 0, null, or the type's default value. Set methods pass their value through unchanged, and
 * Reset methods call a delegate with no arguments. No state is kept between calls, so tests can
 * assign, swap or clear the properties in any order.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Test hook for the read side of this setting; it stays null until a test assigns it, and
        /// while null the interface getter reports 0.
        /// </summary>
        public GetAnlgEdgeRefTrigDigSyncEnableDelegate GetAnlgEdgeRefTrigDigSyncEnable { get; set; }
        /// <summary>
        /// Explicit implementation is what allows the interface method and the public delegate
        /// property to share one name: code holding an IDaqTask reaches this method, and code
        /// holding the concrete DaqTask sees the property.
        /// </summary>
        void IDaqTask.GetAnlgEdgeRefTrigDigSyncEnable(out int data)
        {
            // C# requires an out parameter to be definitely assigned on every path, and the
            // null-conditional call below may not run, so this preset value is what the caller
            // receives when no hook is installed.
            data = 0;
            // The null-conditional operator reads the property once, so a test that clears the
            // hook on another thread cannot cause a null dereference between the check and the
            // call; when the hook runs, the value it writes replaces the preset 0.
            GetAnlgEdgeRefTrigDigSyncEnable?.Invoke(out data);
        }

        /// <summary>
        /// Assigning a lambda here lets a test capture what production code writes, for example
        /// storing the argument in a local variable and then asserting on it.
        /// </summary>
        public SetAnlgEdgeRefTrigDigSyncEnableDelegate SetAnlgEdgeRefTrigDigSyncEnable { get; set; }
        /// <summary>
        /// Nothing here checks the value, so any int, including negatives, reaches the hook exactly
        /// as the caller passed it.
        /// </summary>
        void IDaqTask.SetAnlgEdgeRefTrigDigSyncEnable(int data)
        {
            // With no hook assigned the call does nothing, so writes a test does not care about
            // need no setup.
            SetAnlgEdgeRefTrigDigSyncEnable?.Invoke(data);
        }

        /// <summary>
        /// Reset hooks take no arguments; a test can only count or flag the call, because nothing
        /// here records which setting was reset.
        /// </summary>
        public ResetAnlgEdgeRefTrigDigSyncEnableDelegate ResetAnlgEdgeRefTrigDigSyncEnable { get; set; }
        void IDaqTask.ResetAnlgEdgeRefTrigDigSyncEnable()
        {
            // An exception thrown by the hook propagates straight to the caller, which lets a test
            // simulate a driver error for a reset.
            ResetAnlgEdgeRefTrigDigSyncEnable?.Invoke();
        }

        /// <summary>
        /// Hook for a string-valued source setting; the string is relayed as is, with no parsing or
        /// trimming in this class.
        /// </summary>
        public GetAnlgMultiEdgeRefTrigSrcsDelegate GetAnlgMultiEdgeRefTrigSrcs { get; set; }
        void IDaqTask.GetAnlgMultiEdgeRefTrigSrcs(out string data)
        {
            // The fallback for a string getter is null rather than an empty string, so callers
            // under test must handle a null result when no hook is set.
            data = null;
            GetAnlgMultiEdgeRefTrigSrcs?.Invoke(out data);
        }

        public SetAnlgMultiEdgeRefTrigSrcsDelegate SetAnlgMultiEdgeRefTrigSrcs { get; set; }
        void IDaqTask.SetAnlgMultiEdgeRefTrigSrcs(string data)
        {
            // Null strings pass through to the hook unchanged.
            SetAnlgMultiEdgeRefTrigSrcs?.Invoke(data);
        }

        public ResetAnlgMultiEdgeRefTrigSrcsDelegate ResetAnlgMultiEdgeRefTrigSrcs { get; set; }
        void IDaqTask.ResetAnlgMultiEdgeRefTrigSrcs()
        {
            ResetAnlgMultiEdgeRefTrigSrcs?.Invoke();
        }

        /// <summary>
        /// The slope, level, hysteresis and coupling arrays for multi-edge triggering each have
        /// separate hooks, and nothing here relates their lengths to one another or to the sources
        /// string.
        /// </summary>
        public GetAnlgMultiEdgeRefTrigSlopesDelegate GetAnlgMultiEdgeRefTrigSlopes { get; set; }
        void IDaqTask.GetAnlgMultiEdgeRefTrigSlopes(out Slope1[] data)
        {
            // With no hook, array getters yield null, not an empty array.
            data = null;
            GetAnlgMultiEdgeRefTrigSlopes?.Invoke(out data);
        }

        public SetAnlgMultiEdgeRefTrigSlopesDelegate SetAnlgMultiEdgeRefTrigSlopes { get; set; }
        /// <summary>
        /// The hook receives the caller's array reference, so a hook that keeps it and a caller
        /// that later changes the elements both see the same data.
        /// </summary>
        void IDaqTask.SetAnlgMultiEdgeRefTrigSlopes(Slope1[] data)
        {
            SetAnlgMultiEdgeRefTrigSlopes?.Invoke(data);
        }

        public ResetAnlgMultiEdgeRefTrigSlopesDelegate ResetAnlgMultiEdgeRefTrigSlopes { get; set; }
        void IDaqTask.ResetAnlgMultiEdgeRefTrigSlopes()
        {
            ResetAnlgMultiEdgeRefTrigSlopes?.Invoke();
        }

        /// <summary>
        /// Levels are plain doubles; no range or unit handling happens in this class.
        /// </summary>
        public GetAnlgMultiEdgeRefTrigLvlsDelegate GetAnlgMultiEdgeRefTrigLvls { get; set; }
        void IDaqTask.GetAnlgMultiEdgeRefTrigLvls(out double[] data)
        {
            data = null;
            // A hook may set data to null, an empty array or any length; that result reaches the
            // caller as is.
            GetAnlgMultiEdgeRefTrigLvls?.Invoke(out data);
        }

        public SetAnlgMultiEdgeRefTrigLvlsDelegate SetAnlgMultiEdgeRefTrigLvls { get; set; }
        void IDaqTask.SetAnlgMultiEdgeRefTrigLvls(double[] data)
        {
            SetAnlgMultiEdgeRefTrigLvls?.Invoke(data);
        }

        public ResetAnlgMultiEdgeRefTrigLvlsDelegate ResetAnlgMultiEdgeRefTrigLvls { get; set; }
        void IDaqTask.ResetAnlgMultiEdgeRefTrigLvls()
        {
            ResetAnlgMultiEdgeRefTrigLvls?.Invoke();
        }

        /// <summary>
        /// Hysteresis values follow the same pass-through pattern as the levels above, with null as
        /// the fallback.
        /// </summary>
        public GetAnlgMultiEdgeRefTrigHystsDelegate GetAnlgMultiEdgeRefTrigHysts { get; set; }
        void IDaqTask.GetAnlgMultiEdgeRefTrigHysts(out double[] data)
        {
            data = null;
            GetAnlgMultiEdgeRefTrigHysts?.Invoke(out data);
        }

        public SetAnlgMultiEdgeRefTrigHystsDelegate SetAnlgMultiEdgeRefTrigHysts { get; set; }
        void IDaqTask.SetAnlgMultiEdgeRefTrigHysts(double[] data)
        {
            SetAnlgMultiEdgeRefTrigHysts?.Invoke(data);
        }

        public ResetAnlgMultiEdgeRefTrigHystsDelegate ResetAnlgMultiEdgeRefTrigHysts { get; set; }
        void IDaqTask.ResetAnlgMultiEdgeRefTrigHysts()
        {
            ResetAnlgMultiEdgeRefTrigHysts?.Invoke();
        }

        /// <summary>
        /// Coupling arrays use the Coupling2 enum type, the same type as the single window-trigger
        /// coupling further down.
        /// </summary>
        public GetAnlgMultiEdgeRefTrigCouplingsDelegate GetAnlgMultiEdgeRefTrigCouplings { get; set; }
        void IDaqTask.GetAnlgMultiEdgeRefTrigCouplings(out Coupling2[] data)
        {
            // Null is the fallback here as well; default(Coupling2[]) would give the same value.
            data = null;
            GetAnlgMultiEdgeRefTrigCouplings?.Invoke(out data);
        }

        public SetAnlgMultiEdgeRefTrigCouplingsDelegate SetAnlgMultiEdgeRefTrigCouplings { get; set; }
        void IDaqTask.SetAnlgMultiEdgeRefTrigCouplings(Coupling2[] data)
        {
            SetAnlgMultiEdgeRefTrigCouplings?.Invoke(data);
        }

        public ResetAnlgMultiEdgeRefTrigCouplingsDelegate ResetAnlgMultiEdgeRefTrigCouplings { get; set; }
        void IDaqTask.ResetAnlgMultiEdgeRefTrigCouplings()
        {
            ResetAnlgMultiEdgeRefTrigCouplings?.Invoke();
        }

        /// <summary>
        /// From here on, the window reference-trigger settings repeat the hook pattern for single
        /// values instead of arrays.
        /// </summary>
        public GetAnlgWinRefTrigSrcDelegate GetAnlgWinRefTrigSrc { get; set; }
        void IDaqTask.GetAnlgWinRefTrigSrc(out string data)
        {
            data = null;
            GetAnlgWinRefTrigSrc?.Invoke(out data);
        }

        public SetAnlgWinRefTrigSrcDelegate SetAnlgWinRefTrigSrc { get; set; }
        void IDaqTask.SetAnlgWinRefTrigSrc(string data)
        {
            SetAnlgWinRefTrigSrc?.Invoke(data);
        }

        public ResetAnlgWinRefTrigSrcDelegate ResetAnlgWinRefTrigSrc { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigSrc()
        {
            ResetAnlgWinRefTrigSrc?.Invoke();
        }

        /// <summary>
        /// Hook for an enum-valued window condition.
        /// </summary>
        public GetAnlgWinRefTrigWhenDelegate GetAnlgWinRefTrigWhen { get; set; }
        void IDaqTask.GetAnlgWinRefTrigWhen(out WindowTriggerCondition1 data)
        {
            // default on an enum yields its zero value, whether or not the enum names a member
            // with that value, so with no hook installed the caller may receive an unnamed value.
            data = default(WindowTriggerCondition1);
            GetAnlgWinRefTrigWhen?.Invoke(out data);
        }

        public SetAnlgWinRefTrigWhenDelegate SetAnlgWinRefTrigWhen { get; set; }
        void IDaqTask.SetAnlgWinRefTrigWhen(WindowTriggerCondition1 data)
        {
            SetAnlgWinRefTrigWhen?.Invoke(data);
        }

        public ResetAnlgWinRefTrigWhenDelegate ResetAnlgWinRefTrigWhen { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigWhen()
        {
            ResetAnlgWinRefTrigWhen?.Invoke();
        }

        /// <summary>
        /// The top and bottom window bounds are independent double hooks; nothing here enforces
        /// that the top stays above the bottom.
        /// </summary>
        public GetAnlgWinRefTrigTopDelegate GetAnlgWinRefTrigTop { get; set; }
        void IDaqTask.GetAnlgWinRefTrigTop(out double data)
        {
            // Assigning the int literal 0 to a double out parameter compiles through implicit
            // conversion and gives 0.0.
            data = 0;
            GetAnlgWinRefTrigTop?.Invoke(out data);
        }

        public SetAnlgWinRefTrigTopDelegate SetAnlgWinRefTrigTop { get; set; }
        void IDaqTask.SetAnlgWinRefTrigTop(double data)
        {
            SetAnlgWinRefTrigTop?.Invoke(data);
        }

        public ResetAnlgWinRefTrigTopDelegate ResetAnlgWinRefTrigTop { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigTop()
        {
            ResetAnlgWinRefTrigTop?.Invoke();
        }

        public GetAnlgWinRefTrigBtmDelegate GetAnlgWinRefTrigBtm { get; set; }
        void IDaqTask.GetAnlgWinRefTrigBtm(out double data)
        {
            data = 0;
            GetAnlgWinRefTrigBtm?.Invoke(out data);
        }

        public SetAnlgWinRefTrigBtmDelegate SetAnlgWinRefTrigBtm { get; set; }
        void IDaqTask.SetAnlgWinRefTrigBtm(double data)
        {
            SetAnlgWinRefTrigBtm?.Invoke(data);
        }

        public ResetAnlgWinRefTrigBtmDelegate ResetAnlgWinRefTrigBtm { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigBtm()
        {
            ResetAnlgWinRefTrigBtm?.Invoke();
        }

        /// <summary>
        /// Single-value coupling uses the same Coupling2 type as the multi-edge coupling array.
        /// </summary>
        public GetAnlgWinRefTrigCouplingDelegate GetAnlgWinRefTrigCoupling { get; set; }
        void IDaqTask.GetAnlgWinRefTrigCoupling(out Coupling2 data)
        {
            // As with the other enum getters, the fallback is the enum's zero value.
            data = default(Coupling2);
            GetAnlgWinRefTrigCoupling?.Invoke(out data);
        }

        public SetAnlgWinRefTrigCouplingDelegate SetAnlgWinRefTrigCoupling { get; set; }
        void IDaqTask.SetAnlgWinRefTrigCoupling(Coupling2 data)
        {
            SetAnlgWinRefTrigCoupling?.Invoke(data);
        }

        public ResetAnlgWinRefTrigCouplingDelegate ResetAnlgWinRefTrigCoupling { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigCoupling()
        {
            ResetAnlgWinRefTrigCoupling?.Invoke();
        }

        /// <summary>
        /// Enable flags are typed int here, so the stub passes on whatever integer the hook or
        /// caller supplies instead of normalizing it to 0 or 1.
        /// </summary>
        public GetAnlgWinRefTrigDigFltrEnableDelegate GetAnlgWinRefTrigDigFltrEnable { get; set; }
        void IDaqTask.GetAnlgWinRefTrigDigFltrEnable(out int data)
        {
            data = 0;
            GetAnlgWinRefTrigDigFltrEnable?.Invoke(out data);
        }

        public SetAnlgWinRefTrigDigFltrEnableDelegate SetAnlgWinRefTrigDigFltrEnable { get; set; }
        void IDaqTask.SetAnlgWinRefTrigDigFltrEnable(int data)
        {
            SetAnlgWinRefTrigDigFltrEnable?.Invoke(data);
        }

        public ResetAnlgWinRefTrigDigFltrEnableDelegate ResetAnlgWinRefTrigDigFltrEnable { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigDigFltrEnable()
        {
            ResetAnlgWinRefTrigDigFltrEnable?.Invoke();
        }

        /// <summary>
        /// Hook for a double-valued minimum pulse width; the value is relayed without any
        /// conversion.
        /// </summary>
        public GetAnlgWinRefTrigDigFltrMinPulseWidthDelegate GetAnlgWinRefTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.GetAnlgWinRefTrigDigFltrMinPulseWidth(out double data)
        {
            data = 0;
            GetAnlgWinRefTrigDigFltrMinPulseWidth?.Invoke(out data);
        }

        public SetAnlgWinRefTrigDigFltrMinPulseWidthDelegate SetAnlgWinRefTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.SetAnlgWinRefTrigDigFltrMinPulseWidth(double data)
        {
            SetAnlgWinRefTrigDigFltrMinPulseWidth?.Invoke(data);
        }

        public ResetAnlgWinRefTrigDigFltrMinPulseWidthDelegate ResetAnlgWinRefTrigDigFltrMinPulseWidth { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigDigFltrMinPulseWidth()
        {
            ResetAnlgWinRefTrigDigFltrMinPulseWidth?.Invoke();
        }

        /// <summary>
        /// String timebase source; null is returned when no hook is set, as with the other string
        /// getters.
        /// </summary>
        public GetAnlgWinRefTrigDigFltrTimebaseSrcDelegate GetAnlgWinRefTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.GetAnlgWinRefTrigDigFltrTimebaseSrc(out string data)
        {
            data = null;
            GetAnlgWinRefTrigDigFltrTimebaseSrc?.Invoke(out data);
        }

        public SetAnlgWinRefTrigDigFltrTimebaseSrcDelegate SetAnlgWinRefTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.SetAnlgWinRefTrigDigFltrTimebaseSrc(string data)
        {
            SetAnlgWinRefTrigDigFltrTimebaseSrc?.Invoke(data);
        }

        public ResetAnlgWinRefTrigDigFltrTimebaseSrcDelegate ResetAnlgWinRefTrigDigFltrTimebaseSrc { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigDigFltrTimebaseSrc()
        {
            ResetAnlgWinRefTrigDigFltrTimebaseSrc?.Invoke();
        }

        /// <summary>
        /// Timebase rate hook; a test may return any double, including zero or negative values, and
        /// nothing here rejects them.
        /// </summary>
        public GetAnlgWinRefTrigDigFltrTimebaseRateDelegate GetAnlgWinRefTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.GetAnlgWinRefTrigDigFltrTimebaseRate(out double data)
        {
            data = 0;
            GetAnlgWinRefTrigDigFltrTimebaseRate?.Invoke(out data);
        }

        public SetAnlgWinRefTrigDigFltrTimebaseRateDelegate SetAnlgWinRefTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.SetAnlgWinRefTrigDigFltrTimebaseRate(double data)
        {
            SetAnlgWinRefTrigDigFltrTimebaseRate?.Invoke(data);
        }

        public ResetAnlgWinRefTrigDigFltrTimebaseRateDelegate ResetAnlgWinRefTrigDigFltrTimebaseRate { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigDigFltrTimebaseRate()
        {
            ResetAnlgWinRefTrigDigFltrTimebaseRate?.Invoke();
        }

        /// <summary>
        /// Same int-flag pattern as the digital filter enable above, for the window trigger.
        /// </summary>
        public GetAnlgWinRefTrigDigSyncEnableDelegate GetAnlgWinRefTrigDigSyncEnable { get; set; }
        void IDaqTask.GetAnlgWinRefTrigDigSyncEnable(out int data)
        {
            data = 0;
            GetAnlgWinRefTrigDigSyncEnable?.Invoke(out data);
        }

        public SetAnlgWinRefTrigDigSyncEnableDelegate SetAnlgWinRefTrigDigSyncEnable { get; set; }
        void IDaqTask.SetAnlgWinRefTrigDigSyncEnable(int data)
        {
            SetAnlgWinRefTrigDigSyncEnable?.Invoke(data);
        }

        public ResetAnlgWinRefTrigDigSyncEnableDelegate ResetAnlgWinRefTrigDigSyncEnable { get; set; }
        void IDaqTask.ResetAnlgWinRefTrigDigSyncEnable()
        {
            ResetAnlgWinRefTrigDigSyncEnable?.Invoke();
        }

        /// <summary>
        /// The RefTrig group below covers options for the reference trigger as a whole rather than
        /// for one trigger kind.
        /// </summary>
        public GetRefTrigAutoTrigEnableDelegate GetRefTrigAutoTrigEnable { get; set; }
        void IDaqTask.GetRefTrigAutoTrigEnable(out int data)
        {
            data = 0;
            GetRefTrigAutoTrigEnable?.Invoke(out data);
        }

        public SetRefTrigAutoTrigEnableDelegate SetRefTrigAutoTrigEnable { get; set; }
        void IDaqTask.SetRefTrigAutoTrigEnable(int data)
        {
            SetRefTrigAutoTrigEnable?.Invoke(data);
        }

        public ResetRefTrigAutoTrigEnableDelegate ResetRefTrigAutoTrigEnable { get; set; }
        void IDaqTask.ResetRefTrigAutoTrigEnable()
        {
            ResetRefTrigAutoTrigEnable?.Invoke();
        }

        /// <summary>
        /// Read-only interface member: only a getter hook and forwarding method are declared in
        /// this block.
        /// </summary>
        public GetRefTrigAutoTriggeredDelegate GetRefTrigAutoTriggered { get; set; }
        void IDaqTask.GetRefTrigAutoTriggered(out int data)
        {
            data = 0;
            GetRefTrigAutoTriggered?.Invoke(out data);
        }

        /// <summary>
        /// Timestamp enable follows the int-flag convention; 0 is the fallback.
        /// </summary>
        public GetRefTrigTimestampEnableDelegate GetRefTrigTimestampEnable { get; set; }
        void IDaqTask.GetRefTrigTimestampEnable(out int data)
        {
            data = 0;
            GetRefTrigTimestampEnable?.Invoke(out data);
        }

        public SetRefTrigTimestampEnableDelegate SetRefTrigTimestampEnable { get; set; }
        void IDaqTask.SetRefTrigTimestampEnable(int data)
        {
            SetRefTrigTimestampEnable?.Invoke(data);
        }

        public ResetRefTrigTimestampEnableDelegate ResetRefTrigTimestampEnable { get; set; }
        void IDaqTask.ResetRefTrigTimestampEnable()
        {
            ResetRefTrigTimestampEnable?.Invoke();
        }

        /// <summary>
        /// Hook for the timestamp's timescale, typed as the Timescale2 enum.
        /// </summary>
        public GetRefTrigTimestampTimescaleDelegate GetRefTrigTimestampTimescale { get; set; }
        void IDaqTask.GetRefTrigTimestampTimescale(out Timescale2 data)
        {
            // Zero value of Timescale2 when no hook runs.
            data = default(Timescale2);
            GetRefTrigTimestampTimescale?.Invoke(out data);
        }

        public SetRefTrigTimestampTimescaleDelegate SetRefTrigTimestampTimescale { get; set; }
        void IDaqTask.SetRefTrigTimestampTimescale(Timescale2 data)
        {
            SetRefTrigTimestampTimescale?.Invoke(data);
        }

        public ResetRefTrigTimestampTimescaleDelegate ResetRefTrigTimestampTimescale { get; set; }
        void IDaqTask.ResetRefTrigTimestampTimescale()
        {
            ResetRefTrigTimestampTimescale?.Invoke();
        }

        /// <summary>
        /// Getter-only hook for the timestamp value itself, typed as DateTime.
        /// </summary>
        public GetRefTrigTimestampValDelegate GetRefTrigTimestampVal { get; set; }
        void IDaqTask.GetRefTrigTimestampVal(out DateTime data)
        {
            // new DateTime() equals DateTime.MinValue, with zero ticks and unspecified Kind, so a
            // test that leaves this hook unset sees that value.
            data = new DateTime();
            GetRefTrigTimestampVal?.Invoke(out data);
        }

        /// <summary>
        /// Delay hook; for example, a test can assign (out double d) =&gt; d = 2.5, and a call
        /// through IDaqTask then yields 2.5 instead of 0.
        /// </summary>
        public GetRefTrigDelayDelegate GetRefTrigDelay { get; set; }
        void IDaqTask.GetRefTrigDelay(out double data)
        {
            data = 0;
            GetRefTrigDelay?.Invoke(out data);
        }

        public SetRefTrigDelayDelegate SetRefTrigDelay { get; set; }
        void IDaqTask.SetRefTrigDelay(double data)
        {
            SetRefTrigDelay?.Invoke(data);
        }

        public ResetRefTrigDelayDelegate ResetRefTrigDelay { get; set; }
        void IDaqTask.ResetRefTrigDelay()
        {
            ResetRefTrigDelay?.Invoke();
        }

        /// <summary>
        /// Int flag for retriggering, with the same pass-through rules as the other enable flags.
        /// </summary>
        public GetRefTrigRetriggerableDelegate GetRefTrigRetriggerable { get; set; }
        void IDaqTask.GetRefTrigRetriggerable(out int data)
        {
            data = 0;
            GetRefTrigRetriggerable?.Invoke(out data);
        }

        public SetRefTrigRetriggerableDelegate SetRefTrigRetriggerable { get; set; }
        void IDaqTask.SetRefTrigRetriggerable(int data)
        {
            SetRefTrigRetriggerable?.Invoke(data);
        }

        public ResetRefTrigRetriggerableDelegate ResetRefTrigRetriggerable { get; set; }
        void IDaqTask.ResetRefTrigRetriggerable()
        {
            ResetRefTrigRetriggerable?.Invoke();
        }

        /// <summary>
        /// The trigger window and retrigger window are separate double hooks; nothing here relates
        /// the two values.
        /// </summary>
        public GetRefTrigTrigWinDelegate GetRefTrigTrigWin { get; set; }
        void IDaqTask.GetRefTrigTrigWin(out double data)
        {
            data = 0;
            GetRefTrigTrigWin?.Invoke(out data);
        }

        public SetRefTrigTrigWinDelegate SetRefTrigTrigWin { get; set; }
        void IDaqTask.SetRefTrigTrigWin(double data)
        {
            SetRefTrigTrigWin?.Invoke(data);
        }

        public ResetRefTrigTrigWinDelegate ResetRefTrigTrigWin { get; set; }
        void IDaqTask.ResetRefTrigTrigWin()
        {
            ResetRefTrigTrigWin?.Invoke();
        }

        /// <summary>
        /// Retrigger window hook; a value written through its setter is not fed back to its getter
        /// unless the test wires the two hooks together.
        /// </summary>
        public GetRefTrigRetriggerWinDelegate GetRefTrigRetriggerWin { get; set; }
        void IDaqTask.GetRefTrigRetriggerWin(out double data)
        {
            data = 0;
            GetRefTrigRetriggerWin?.Invoke(out data);
        }

        public SetRefTrigRetriggerWinDelegate SetRefTrigRetriggerWin { get; set; }
        void IDaqTask.SetRefTrigRetriggerWin(double data)
        {
            SetRefTrigRetriggerWin?.Invoke(data);
        }

        public ResetRefTrigRetriggerWinDelegate ResetRefTrigRetriggerWin { get; set; }
        void IDaqTask.ResetRefTrigRetriggerWin()
        {
            ResetRefTrigRetriggerWin?.Invoke();
        }

        /// <summary>
        /// Count of triggers to detect, typed uint, so a hook cannot return a negative value.
        /// </summary>
        public GetRefTrigMaxNumTrigsToDetectDelegate GetRefTrigMaxNumTrigsToDetect { get; set; }
        void IDaqTask.GetRefTrigMaxNumTrigsToDetect(out uint data)
        {
            // Literal 0 converts implicitly to uint, so the fallback is zero triggers.
            data = 0;
            GetRefTrigMaxNumTrigsToDetect?.Invoke(out data);
        }

        public SetRefTrigMaxNumTrigsToDetectDelegate SetRefTrigMaxNumTrigsToDetect { get; set; }
        /// <summary>
        /// Any uint up to uint.MaxValue is forwarded unchanged.
        /// </summary>
        void IDaqTask.SetRefTrigMaxNumTrigsToDetect(uint data)
        {
            SetRefTrigMaxNumTrigsToDetect?.Invoke(data);
        }

        public ResetRefTrigMaxNumTrigsToDetectDelegate ResetRefTrigMaxNumTrigsToDetect { get; set; }
        void IDaqTask.ResetRefTrigMaxNumTrigsToDetect()
        {
            ResetRefTrigMaxNumTrigsToDetect?.Invoke();
        }

        /// <summary>
        /// Advanced-trigger settings start here; the trigger type uses the TriggerType5 enum.
        /// </summary>
        public GetAdvTrigTypeDelegate GetAdvTrigType { get; set; }
        void IDaqTask.GetAdvTrigType(out TriggerType5 data)
        {
            // Fallback is the TriggerType5 zero value.
            data = default(TriggerType5);
            GetAdvTrigType?.Invoke(out data);
        }

        public SetAdvTrigTypeDelegate SetAdvTrigType { get; set; }
        void IDaqTask.SetAdvTrigType(TriggerType5 data)
        {
            SetAdvTrigType?.Invoke(data);
        }

        public ResetAdvTrigTypeDelegate ResetAdvTrigType { get; set; }
        void IDaqTask.ResetAdvTrigType()
        {
            ResetAdvTrigType?.Invoke();
        }

        /// <summary>
        /// Source string for the digital-edge advanced trigger; null fallback as with the other
        /// sources.
        /// </summary>
        public GetDigEdgeAdvTrigSrcDelegate GetDigEdgeAdvTrigSrc { get; set; }
        void IDaqTask.GetDigEdgeAdvTrigSrc(out string data)
        {
            data = null;
            GetDigEdgeAdvTrigSrc?.Invoke(out data);
        }

        public SetDigEdgeAdvTrigSrcDelegate SetDigEdgeAdvTrigSrc { get; set; }
        void IDaqTask.SetDigEdgeAdvTrigSrc(string data)
        {
            SetDigEdgeAdvTrigSrc?.Invoke(data);
        }

        public ResetDigEdgeAdvTrigSrcDelegate ResetDigEdgeAdvTrigSrc { get; set; }
        void IDaqTask.ResetDigEdgeAdvTrigSrc()
        {
            ResetDigEdgeAdvTrigSrc?.Invoke();
        }

        /// <summary>
        /// Edge selection uses the Edge1 enum; with no hook, the getter reports that enum's zero
        /// value.
        /// </summary>
        public GetDigEdgeAdvTrigEdgeDelegate GetDigEdgeAdvTrigEdge { get; set; }
        void IDaqTask.GetDigEdgeAdvTrigEdge(out Edge1 data)
        {
            // The out parameter must be assigned before the method returns, and the hook below may
            // not run.
            data = default(Edge1);
            GetDigEdgeAdvTrigEdge?.Invoke(out data);
        }

        public SetDigEdgeAdvTrigEdgeDelegate SetDigEdgeAdvTrigEdge { get; set; }
        void IDaqTask.SetDigEdgeAdvTrigEdge(Edge1 data)
        {
            SetDigEdgeAdvTrigEdge?.Invoke(data);
        }

        public ResetDigEdgeAdvTrigEdgeDelegate ResetDigEdgeAdvTrigEdge { get; set; }
        void IDaqTask.ResetDigEdgeAdvTrigEdge()
        {
            ResetDigEdgeAdvTrigEdge?.Invoke();
        }

        /// <summary>
        /// Digital filter enable for the advanced trigger; an int flag with 0 as the fallback.
        /// </summary>
        public GetDigEdgeAdvTrigDigFltrEnableDelegate GetDigEdgeAdvTrigDigFltrEnable { get; set; }
        void IDaqTask.GetDigEdgeAdvTrigDigFltrEnable(out int data)
        {
            data = 0;
            GetDigEdgeAdvTrigDigFltrEnable?.Invoke(out data);
        }

        /// <summary>
        /// Setter hook matching the getter above; a test assigns it to capture int values written
        /// for this flag.
        /// </summary>
        public SetDigEdgeAdvTrigDigFltrEnableDelegate SetDigEdgeAdvTrigDigFltrEnable { get; set; }
    }
}
