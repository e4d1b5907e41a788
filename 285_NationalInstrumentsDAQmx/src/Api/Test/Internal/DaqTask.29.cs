/*
 * Provides a configurable test double for the start-trigger timestamp, delay, retrigger and window
 * settings and for the reference-trigger type, pretrigger, digital edge, digital pattern and
 * analog edge settings of IDaqTask. For each interface member the class exposes a public delegate
 * property of the same name, and the explicit interface method forwards its arguments to that
 * delegate through a null-conditional call. A test assigns only the delegates it needs. Calls to
 * an unassigned member do nothing, and a getter whose delegate is unassigned hands back a preset
 * default. No member stores data or shares state with another, so calls may arrive in any order.
 */
using System;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.DAQmx.Api.Test.Internal
{
    internal partial class DaqTask : IDaqTask
    {
        /// <summary>
        /// Each member has its own delegate type whose signature mirrors the interface method. A
        /// test lambda such as () =&gt; resetCount++ therefore binds without casts, and the
        /// parameterless reset delegates throughout the file follow this same shape.
        /// </summary>
        public delegate void ResetStartTrigTimestampTimescaleDelegate();
        /// <summary>
        /// The property has the same name as the interface method below. This is legal only because
        /// that method is an explicit implementation, reachable solely through an IDaqTask
        /// reference. Code holding a DaqTask sees the property, while code holding an IDaqTask
        /// calls the method.
        /// </summary>
        public ResetStartTrigTimestampTimescaleDelegate ResetStartTrigTimestampTimescale { get; set; }

        /// <summary>
        /// When the property is null, the ?. operator skips the call, so a reset the test never
        /// wired is a silent no-op rather than a NullReferenceException. An exception thrown by an
        /// assigned delegate propagates to the caller unchanged.
        /// </summary>
        void IDaqTask.ResetStartTrigTimestampTimescale()
        {
            ResetStartTrigTimestampTimescale?.Invoke();
        }

        /// <summary>
        /// The out parameter in the delegate signature forces any assigned handler to write data
        /// itself, because C# rejects a lambda that returns without assigning its out argument.
        /// </summary>
        public delegate void GetStartTrigTimestampValDelegate(out DateTime data);
        public GetStartTrigTimestampValDelegate GetStartTrigTimestampVal { get; set; }

        /// <summary>
        /// The getter pattern used throughout the file: preset the out argument, then let an
        /// assigned delegate overwrite it. Both steps act on the caller's own variable, so no copy
        /// is held here.
        /// </summary>
        void IDaqTask.GetStartTrigTimestampVal(out DateTime data)
        {
            // The preset is required, not decorative. With ?. the delegate may never run, and C#
            // demands that an out parameter be definitely assigned before the method returns. If
            // the delegate is unassigned, the caller receives default(DateTime), which equals
            // DateTime.MinValue.
            data = default(DateTime);
            // If the delegate is set, it overwrites the preset. If several handlers were combined
            // with +=, each runs in order against the same variable and the last assignment is
            // what the caller sees.
            GetStartTrigTimestampVal?.Invoke(out data);
        }

        public delegate void GetStartTrigDelayDelegate(out Double data);
        public GetStartTrigDelayDelegate GetStartTrigDelay { get; set; }

        /// <summary>
        /// Worked trace: with GetStartTrigDelay left null, the caller reads 0.0. After a test sets
        /// GetStartTrigDelay = (out double d) =&gt; d = 2.5, the caller reads 2.5.
        /// </summary>
        void IDaqTask.GetStartTrigDelay(out Double data)
        {
            data = 0;
            GetStartTrigDelay?.Invoke(out data);
        }

        public delegate void SetStartTrigDelayDelegate(Double data);
        public SetStartTrigDelayDelegate SetStartTrigDelay { get; set; }

        /// <summary>
        /// The setter passes data through untouched. Nothing here checks range or sign, so a
        /// negative or NaN delay reaches the delegate exactly as given. With no delegate, the value
        /// is discarded.
        /// </summary>
        void IDaqTask.SetStartTrigDelay(Double data)
        {
            SetStartTrigDelay?.Invoke(data);
        }

        public delegate void ResetStartTrigDelayDelegate();
        public ResetStartTrigDelayDelegate ResetStartTrigDelay { get; set; }

        /// <summary>
        /// A reset only runs the test's handler. It does not restore what GetStartTrigDelay returns
        /// unless the test's own delegates model that link.
        /// </summary>
        void IDaqTask.ResetStartTrigDelay()
        {
            ResetStartTrigDelay?.Invoke();
        }

        public delegate void GetStartTrigDelayUnitsDelegate(out DigitalWidthUnits1 data);
        public GetStartTrigDelayUnitsDelegate GetStartTrigDelayUnits { get; set; }

        void IDaqTask.GetStartTrigDelayUnits(out DigitalWidthUnits1 data)
        {
            // default(DigitalWidthUnits1) is the enum value whose underlying number is zero, and
            // that value need not match a named member. A test checking the unwired case should
            // compare against the default itself rather than against a particular member.
            data = default(DigitalWidthUnits1);
            GetStartTrigDelayUnits?.Invoke(out data);
        }

        public delegate void SetStartTrigDelayUnitsDelegate(DigitalWidthUnits1 data);
        public SetStartTrigDelayUnitsDelegate SetStartTrigDelayUnits { get; set; }

        /// <summary>
        /// Enum values are forwarded as received, including values outside the declared members,
        /// because C# lets any integer of the underlying type be cast to an enum.
        /// </summary>
        void IDaqTask.SetStartTrigDelayUnits(DigitalWidthUnits1 data)
        {
            SetStartTrigDelayUnits?.Invoke(data);
        }

        public delegate void ResetStartTrigDelayUnitsDelegate();
        public ResetStartTrigDelayUnitsDelegate ResetStartTrigDelayUnits { get; set; }

        void IDaqTask.ResetStartTrigDelayUnits()
        {
            ResetStartTrigDelayUnits?.Invoke();
        }

        public delegate void GetStartTrigRetriggerableDelegate(out Int32 data);
        public GetStartTrigRetriggerableDelegate GetStartTrigRetriggerable { get; set; }

        void IDaqTask.GetStartTrigRetriggerable(out Int32 data)
        {
            // The Int32 is returned as a raw integer. This class does not narrow it to any fixed
            // set of values, so a handler can report any number the test chooses, and an unwired
            // getter reports 0.
            data = 0;
            GetStartTrigRetriggerable?.Invoke(out data);
        }

        public delegate void SetStartTrigRetriggerableDelegate(Int32 data);
        public SetStartTrigRetriggerableDelegate SetStartTrigRetriggerable { get; set; }

        void IDaqTask.SetStartTrigRetriggerable(Int32 data)
        {
            // To record calls, a test can capture into a local, for example
            // SetStartTrigRetriggerable = v => seen = v. After the code under test runs, seen
            // holds the last value passed.
            SetStartTrigRetriggerable?.Invoke(data);
        }

        public delegate void ResetStartTrigRetriggerableDelegate();
        public ResetStartTrigRetriggerableDelegate ResetStartTrigRetriggerable { get; set; }

        void IDaqTask.ResetStartTrigRetriggerable()
        {
            ResetStartTrigRetriggerable?.Invoke();
        }

        /// <summary>
        /// Get and set are independent delegates with no backing field. Calling SetStartTrigTrigWin
        /// does not make GetStartTrigTrigWin return that value. A test that wants round-trip
        /// behaviour must point both delegates at one captured variable.
        /// </summary>
        public delegate void GetStartTrigTrigWinDelegate(out Double data);
        public GetStartTrigTrigWinDelegate GetStartTrigTrigWin { get; set; }

        void IDaqTask.GetStartTrigTrigWin(out Double data)
        {
            data = 0;
            // For example, with a shared double w, a setter handler x => w = x and a getter
            // handler (out double d) => d = w make a set of 0.5 read back as 0.5.
            GetStartTrigTrigWin?.Invoke(out data);
        }

        public delegate void SetStartTrigTrigWinDelegate(Double data);
        public SetStartTrigTrigWinDelegate SetStartTrigTrigWin { get; set; }

        void IDaqTask.SetStartTrigTrigWin(Double data)
        {
            SetStartTrigTrigWin?.Invoke(data);
        }

        public delegate void ResetStartTrigTrigWinDelegate();
        public ResetStartTrigTrigWinDelegate ResetStartTrigTrigWin { get; set; }

        void IDaqTask.ResetStartTrigTrigWin()
        {
            // Because every member is routed separately, a test can wire this reset alone to count
            // invocations while leaving the window getter and setter unassigned.
            ResetStartTrigTrigWin?.Invoke();
        }

        public delegate void GetStartTrigRetriggerWinDelegate(out Double data);
        public GetStartTrigRetriggerWinDelegate GetStartTrigRetriggerWin { get; set; }

        void IDaqTask.GetStartTrigRetriggerWin(out Double data)
        {
            data = 0;
            // Same preset-then-overwrite rule as the other double getters: unwired gives 0.0, and
            // a wired handler's assignment replaces it.
            GetStartTrigRetriggerWin?.Invoke(out data);
        }

        public delegate void SetStartTrigRetriggerWinDelegate(Double data);
        public SetStartTrigRetriggerWinDelegate SetStartTrigRetriggerWin { get; set; }

        void IDaqTask.SetStartTrigRetriggerWin(Double data)
        {
            SetStartTrigRetriggerWin?.Invoke(data);
        }

        public delegate void ResetStartTrigRetriggerWinDelegate();
        public ResetStartTrigRetriggerWinDelegate ResetStartTrigRetriggerWin { get; set; }

        void IDaqTask.ResetStartTrigRetriggerWin()
        {
            // Nothing captured by the setter's handler is cleared here unless the test's reset
            // handler does so itself.
            ResetStartTrigRetriggerWin?.Invoke();
        }

        public delegate void GetStartTrigMaxNumTrigsToDetectDelegate(out UInt32 data);
        public GetStartTrigMaxNumTrigsToDetectDelegate GetStartTrigMaxNumTrigsToDetect { get; set; }

        void IDaqTask.GetStartTrigMaxNumTrigsToDetect(out UInt32 data)
        {
            // The UInt32 default is 0. A handler writing uint.MaxValue returns 4294967295
            // unchanged, since no conversion happens on the way back.
            data = 0;
            GetStartTrigMaxNumTrigsToDetect?.Invoke(out data);
        }

        public delegate void SetStartTrigMaxNumTrigsToDetectDelegate(UInt32 data);
        public SetStartTrigMaxNumTrigsToDetectDelegate SetStartTrigMaxNumTrigsToDetect { get; set; }

        /// <summary>
        /// Because the parameter is UInt32, a negative count cannot reach the delegate. The caller
        /// must convert first, and an unchecked cast of -1 arrives as 4294967295.
        /// </summary>
        void IDaqTask.SetStartTrigMaxNumTrigsToDetect(UInt32 data)
        {
            SetStartTrigMaxNumTrigsToDetect?.Invoke(data);
        }

        public delegate void ResetStartTrigMaxNumTrigsToDetectDelegate();
        public ResetStartTrigMaxNumTrigsToDetectDelegate ResetStartTrigMaxNumTrigsToDetect { get; set; }

        void IDaqTask.ResetStartTrigMaxNumTrigsToDetect()
        {
            ResetStartTrigMaxNumTrigsToDetect?.Invoke();
        }

        public delegate void GetRefTrigTypeDelegate(out TriggerType8 data);
        public GetRefTrigTypeDelegate GetRefTrigType { get; set; }

        void IDaqTask.GetRefTrigType(out TriggerType8 data)
        {
            // An unwired getter yields the zero-valued TriggerType8, the same way default(T)
            // behaves for the other enum getters in this file.
            data = default(TriggerType8);
            GetRefTrigType?.Invoke(out data);
        }

        public delegate void SetRefTrigTypeDelegate(TriggerType8 data);
        public SetRefTrigTypeDelegate SetRefTrigType { get; set; }

        /// <summary>
        /// Setting the reference-trigger type does not touch the digital edge, digital pattern or
        /// analog edge delegates below. Any dependency between the trigger type and those settings
        /// has to be modelled in the test's own handlers.
        /// </summary>
        void IDaqTask.SetRefTrigType(TriggerType8 data)
        {
            SetRefTrigType?.Invoke(data);
        }

        public delegate void ResetRefTrigTypeDelegate();
        public ResetRefTrigTypeDelegate ResetRefTrigType { get; set; }

        void IDaqTask.ResetRefTrigType()
        {
            ResetRefTrigType?.Invoke();
        }

        public delegate void GetRefTrigPretrigSamplesDelegate(out UInt32 data);
        public GetRefTrigPretrigSamplesDelegate GetRefTrigPretrigSamples { get; set; }

        void IDaqTask.GetRefTrigPretrigSamples(out UInt32 data)
        {
            // The pretrigger sample count follows the UInt32 rules above: 0 when unwired, and any
            // handler value passed back as is.
            data = 0;
            GetRefTrigPretrigSamples?.Invoke(out data);
        }

        public delegate void SetRefTrigPretrigSamplesDelegate(UInt32 data);
        public SetRefTrigPretrigSamplesDelegate SetRefTrigPretrigSamples { get; set; }

        void IDaqTask.SetRefTrigPretrigSamples(UInt32 data)
        {
            // A value of 0 is forwarded like any other number; this forwarder does not treat zero
            // specially.
            SetRefTrigPretrigSamples?.Invoke(data);
        }

        public delegate void ResetRefTrigPretrigSamplesDelegate();
        public ResetRefTrigPretrigSamplesDelegate ResetRefTrigPretrigSamples { get; set; }

        void IDaqTask.ResetRefTrigPretrigSamples()
        {
            ResetRefTrigPretrigSamples?.Invoke();
        }

        public delegate void GetRefTrigTermDelegate(out String data);
        public GetRefTrigTermDelegate GetRefTrigTerm { get; set; }

        /// <summary>
        /// For this name only a getter is routed here, so the value reaches the code under test
        /// solely through this delegate.
        /// </summary>
        void IDaqTask.GetRefTrigTerm(out String data)
        {
            // String getters preset null. Code under test that dereferences the result without a
            // null check will therefore throw when the test leaves the delegate unassigned.
            data = null;
            GetRefTrigTerm?.Invoke(out data);
        }

        public delegate void GetDigEdgeRefTrigSrcDelegate(out String data);
        public GetDigEdgeRefTrigSrcDelegate GetDigEdgeRefTrigSrc { get; set; }

        void IDaqTask.GetDigEdgeRefTrigSrc(out String data)
        {
            data = null;
            // A handler can assign null itself, so a null result does not prove the delegate was
            // unwired. Tests distinguishing the two cases need a flag in the handler.
            GetDigEdgeRefTrigSrc?.Invoke(out data);
        }

        public delegate void SetDigEdgeRefTrigSrcDelegate(String data);
        public SetDigEdgeRefTrigSrcDelegate SetDigEdgeRefTrigSrc { get; set; }

        void IDaqTask.SetDigEdgeRefTrigSrc(String data)
        {
            // The string is handed over as given, including null, with no trimming or validation.
            SetDigEdgeRefTrigSrc?.Invoke(data);
        }

        public delegate void ResetDigEdgeRefTrigSrcDelegate();
        public ResetDigEdgeRefTrigSrcDelegate ResetDigEdgeRefTrigSrc { get; set; }

        void IDaqTask.ResetDigEdgeRefTrigSrc()
        {
            ResetDigEdgeRefTrigSrc?.Invoke();
        }

        public delegate void GetDigEdgeRefTrigEdgeDelegate(out Edge1 data);
        public GetDigEdgeRefTrigEdgeDelegate GetDigEdgeRefTrigEdge { get; set; }

        void IDaqTask.GetDigEdgeRefTrigEdge(out Edge1 data)
        {
            data = default(Edge1);
            // The Edge1 preset is its zero value, used when GetDigEdgeRefTrigEdge is null.
            GetDigEdgeRefTrigEdge?.Invoke(out data);
        }

        public delegate void SetDigEdgeRefTrigEdgeDelegate(Edge1 data);
        public SetDigEdgeRefTrigEdgeDelegate SetDigEdgeRefTrigEdge { get; set; }

        void IDaqTask.SetDigEdgeRefTrigEdge(Edge1 data)
        {
            // Like the other enum setters, this forwards the argument without mapping it to
            // another value.
            SetDigEdgeRefTrigEdge?.Invoke(data);
        }

        public delegate void ResetDigEdgeRefTrigEdgeDelegate();
        public ResetDigEdgeRefTrigEdgeDelegate ResetDigEdgeRefTrigEdge { get; set; }

        void IDaqTask.ResetDigEdgeRefTrigEdge()
        {
            ResetDigEdgeRefTrigEdge?.Invoke();
        }

        public delegate void GetDigEdgeRefTrigDigFltrEnableDelegate(out Int32 data);
        public GetDigEdgeRefTrigDigFltrEnableDelegate GetDigEdgeRefTrigDigFltrEnable { get; set; }

        void IDaqTask.GetDigEdgeRefTrigDigFltrEnable(out Int32 data)
        {
            // An unwired getter reports 0. A test expecting a nonzero default must assign a
            // handler.
            data = 0;
            GetDigEdgeRefTrigDigFltrEnable?.Invoke(out data);
        }

        public delegate void SetDigEdgeRefTrigDigFltrEnableDelegate(Int32 data);
        public SetDigEdgeRefTrigDigFltrEnableDelegate SetDigEdgeRefTrigDigFltrEnable { get; set; }

        void IDaqTask.SetDigEdgeRefTrigDigFltrEnable(Int32 data)
        {
            // The Int32 goes to the handler unchanged, so values other than 0 and 1 are observable
            // to a test.
            SetDigEdgeRefTrigDigFltrEnable?.Invoke(data);
        }

        public delegate void ResetDigEdgeRefTrigDigFltrEnableDelegate();
        public ResetDigEdgeRefTrigDigFltrEnableDelegate ResetDigEdgeRefTrigDigFltrEnable { get; set; }

        void IDaqTask.ResetDigEdgeRefTrigDigFltrEnable()
        {
            ResetDigEdgeRefTrigDigFltrEnable?.Invoke();
        }

        public delegate void GetDigEdgeRefTrigDigFltrMinPulseWidthDelegate(out Double data);
        public GetDigEdgeRefTrigDigFltrMinPulseWidthDelegate GetDigEdgeRefTrigDigFltrMinPulseWidth { get; set; }

        void IDaqTask.GetDigEdgeRefTrigDigFltrMinPulseWidth(out Double data)
        {
            // An unwired getter reports 0.0 for the minimum pulse width, and the double is not
            // rounded or clamped.
            data = 0;
            GetDigEdgeRefTrigDigFltrMinPulseWidth?.Invoke(out data);
        }

        public delegate void SetDigEdgeRefTrigDigFltrMinPulseWidthDelegate(Double data);
        public SetDigEdgeRefTrigDigFltrMinPulseWidthDelegate SetDigEdgeRefTrigDigFltrMinPulseWidth { get; set; }

        void IDaqTask.SetDigEdgeRefTrigDigFltrMinPulseWidth(Double data)
        {
            // Tiny values such as 1e-9 pass through exactly as given, since the forwarder does no
            // arithmetic.
            SetDigEdgeRefTrigDigFltrMinPulseWidth?.Invoke(data);
        }

        public delegate void ResetDigEdgeRefTrigDigFltrMinPulseWidthDelegate();
        public ResetDigEdgeRefTrigDigFltrMinPulseWidthDelegate ResetDigEdgeRefTrigDigFltrMinPulseWidth { get; set; }

        void IDaqTask.ResetDigEdgeRefTrigDigFltrMinPulseWidth()
        {
            ResetDigEdgeRefTrigDigFltrMinPulseWidth?.Invoke();
        }

        public delegate void GetDigEdgeRefTrigDigFltrTimebaseSrcDelegate(out String data);
        public GetDigEdgeRefTrigDigFltrTimebaseSrcDelegate GetDigEdgeRefTrigDigFltrTimebaseSrc { get; set; }

        void IDaqTask.GetDigEdgeRefTrigDigFltrTimebaseSrc(out String data)
        {
            // A null preset applies here too. A handler must assign a non-null string if the code
            // under test concatenates or parses it.
            data = null;
            GetDigEdgeRefTrigDigFltrTimebaseSrc?.Invoke(out data);
        }

        public delegate void SetDigEdgeRefTrigDigFltrTimebaseSrcDelegate(String data);
        public SetDigEdgeRefTrigDigFltrTimebaseSrcDelegate SetDigEdgeRefTrigDigFltrTimebaseSrc { get; set; }

        void IDaqTask.SetDigEdgeRefTrigDigFltrTimebaseSrc(String data)
        {
            // Passing null reaches the handler as null; no substitution occurs in the forwarder.
            SetDigEdgeRefTrigDigFltrTimebaseSrc?.Invoke(data);
        }

        public delegate void ResetDigEdgeRefTrigDigFltrTimebaseSrcDelegate();
        public ResetDigEdgeRefTrigDigFltrTimebaseSrcDelegate ResetDigEdgeRefTrigDigFltrTimebaseSrc { get; set; }

        void IDaqTask.ResetDigEdgeRefTrigDigFltrTimebaseSrc()
        {
            ResetDigEdgeRefTrigDigFltrTimebaseSrc?.Invoke();
        }

        public delegate void GetDigEdgeRefTrigDigFltrTimebaseRateDelegate(out Double data);
        public GetDigEdgeRefTrigDigFltrTimebaseRateDelegate GetDigEdgeRefTrigDigFltrTimebaseRate { get; set; }

        void IDaqTask.GetDigEdgeRefTrigDigFltrTimebaseRate(out Double data)
        {
            data = 0;
            // The timebase rate is a double returned exactly as the handler assigns it. If the
            // getter is unwired, the result is 0.0.
            GetDigEdgeRefTrigDigFltrTimebaseRate?.Invoke(out data);
        }

        public delegate void SetDigEdgeRefTrigDigFltrTimebaseRateDelegate(Double data);
        public SetDigEdgeRefTrigDigFltrTimebaseRateDelegate SetDigEdgeRefTrigDigFltrTimebaseRate { get; set; }

        void IDaqTask.SetDigEdgeRefTrigDigFltrTimebaseRate(Double data)
        {
            // The rate getter and setter share no state, so reading after writing gives 0.0 unless
            // both handlers use a common variable.
            SetDigEdgeRefTrigDigFltrTimebaseRate?.Invoke(data);
        }

        public delegate void ResetDigEdgeRefTrigDigFltrTimebaseRateDelegate();
        public ResetDigEdgeRefTrigDigFltrTimebaseRateDelegate ResetDigEdgeRefTrigDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetDigEdgeRefTrigDigFltrTimebaseRate()
        {
            ResetDigEdgeRefTrigDigFltrTimebaseRate?.Invoke();
        }

        public delegate void GetDigEdgeRefTrigDigSyncEnableDelegate(out Int32 data);
        public GetDigEdgeRefTrigDigSyncEnableDelegate GetDigEdgeRefTrigDigSyncEnable { get; set; }

        void IDaqTask.GetDigEdgeRefTrigDigSyncEnable(out Int32 data)
        {
            data = 0;
            // The Int32 is preset to 0 before the optional call, which satisfies the out rule when
            // no handler is wired.
            GetDigEdgeRefTrigDigSyncEnable?.Invoke(out data);
        }

        public delegate void SetDigEdgeRefTrigDigSyncEnableDelegate(Int32 data);
        public SetDigEdgeRefTrigDigSyncEnableDelegate SetDigEdgeRefTrigDigSyncEnable { get; set; }

        void IDaqTask.SetDigEdgeRefTrigDigSyncEnable(Int32 data)
        {
            SetDigEdgeRefTrigDigSyncEnable?.Invoke(data);
        }

        public delegate void ResetDigEdgeRefTrigDigSyncEnableDelegate();
        public ResetDigEdgeRefTrigDigSyncEnableDelegate ResetDigEdgeRefTrigDigSyncEnable { get; set; }

        void IDaqTask.ResetDigEdgeRefTrigDigSyncEnable()
        {
            // The reset forwards with no arguments; its handler decides what, if anything, a reset
            // means in the test.
            ResetDigEdgeRefTrigDigSyncEnable?.Invoke();
        }

        public delegate void GetDigPatternRefTrigSrcDelegate(out String data);
        public GetDigPatternRefTrigSrcDelegate GetDigPatternRefTrigSrc { get; set; }

        void IDaqTask.GetDigPatternRefTrigSrc(out String data)
        {
            data = null;
            // The pattern source getter follows the string rules: null when unwired, otherwise
            // whatever the handler assigns.
            GetDigPatternRefTrigSrc?.Invoke(out data);
        }

        public delegate void SetDigPatternRefTrigSrcDelegate(String data);
        public SetDigPatternRefTrigSrcDelegate SetDigPatternRefTrigSrc { get; set; }

        void IDaqTask.SetDigPatternRefTrigSrc(String data)
        {
            SetDigPatternRefTrigSrc?.Invoke(data);
        }

        public delegate void ResetDigPatternRefTrigSrcDelegate();
        public ResetDigPatternRefTrigSrcDelegate ResetDigPatternRefTrigSrc { get; set; }

        void IDaqTask.ResetDigPatternRefTrigSrc()
        {
            ResetDigPatternRefTrigSrc?.Invoke();
        }

        public delegate void GetDigPatternRefTrigPatternDelegate(out String data);
        public GetDigPatternRefTrigPatternDelegate GetDigPatternRefTrigPattern { get; set; }

        void IDaqTask.GetDigPatternRefTrigPattern(out String data)
        {
            data = null;
            // The pattern string is returned verbatim. Its format is not checked here, so a test
            // can feed the code under test any text.
            GetDigPatternRefTrigPattern?.Invoke(out data);
        }

        public delegate void SetDigPatternRefTrigPatternDelegate(String data);
        public SetDigPatternRefTrigPatternDelegate SetDigPatternRefTrigPattern { get; set; }

        void IDaqTask.SetDigPatternRefTrigPattern(String data)
        {
            // The pattern is forwarded without inspection, so an invalid pattern reaches the
            // handler just like a valid one.
            SetDigPatternRefTrigPattern?.Invoke(data);
        }

        public delegate void ResetDigPatternRefTrigPatternDelegate();
        public ResetDigPatternRefTrigPatternDelegate ResetDigPatternRefTrigPattern { get; set; }

        void IDaqTask.ResetDigPatternRefTrigPattern()
        {
            ResetDigPatternRefTrigPattern?.Invoke();
        }

        public delegate void GetDigPatternRefTrigWhenDelegate(out DigitalPatternCondition1 data);
        public GetDigPatternRefTrigWhenDelegate GetDigPatternRefTrigWhen { get; set; }

        void IDaqTask.GetDigPatternRefTrigWhen(out DigitalPatternCondition1 data)
        {
            data = default(DigitalPatternCondition1);
            // An unwired getter yields the zero-valued DigitalPatternCondition1.
            GetDigPatternRefTrigWhen?.Invoke(out data);
        }

        public delegate void SetDigPatternRefTrigWhenDelegate(DigitalPatternCondition1 data);
        public SetDigPatternRefTrigWhenDelegate SetDigPatternRefTrigWhen { get; set; }

        void IDaqTask.SetDigPatternRefTrigWhen(DigitalPatternCondition1 data)
        {
            // Enum values arrive at the handler as the caller passed them.
            SetDigPatternRefTrigWhen?.Invoke(data);
        }

        public delegate void ResetDigPatternRefTrigWhenDelegate();
        public ResetDigPatternRefTrigWhenDelegate ResetDigPatternRefTrigWhen { get; set; }

        void IDaqTask.ResetDigPatternRefTrigWhen()
        {
            ResetDigPatternRefTrigWhen?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigSrcDelegate(out String data);
        public GetAnlgEdgeRefTrigSrcDelegate GetAnlgEdgeRefTrigSrc { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigSrc(out String data)
        {
            data = null;
            // The analog source string is preset to null before the handler, if any, runs.
            GetAnlgEdgeRefTrigSrc?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigSrcDelegate(String data);
        public SetAnlgEdgeRefTrigSrcDelegate SetAnlgEdgeRefTrigSrc { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigSrc(String data)
        {
            SetAnlgEdgeRefTrigSrc?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigSrcDelegate();
        public ResetAnlgEdgeRefTrigSrcDelegate ResetAnlgEdgeRefTrigSrc { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigSrc()
        {
            ResetAnlgEdgeRefTrigSrc?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigSlopeDelegate(out Slope1 data);
        public GetAnlgEdgeRefTrigSlopeDelegate GetAnlgEdgeRefTrigSlope { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigSlope(out Slope1 data)
        {
            data = default(Slope1);
            // default(Slope1) is returned when GetAnlgEdgeRefTrigSlope is null.
            GetAnlgEdgeRefTrigSlope?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigSlopeDelegate(Slope1 data);
        public SetAnlgEdgeRefTrigSlopeDelegate SetAnlgEdgeRefTrigSlope { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigSlope(Slope1 data)
        {
            // A handler can capture the slope to assert that the code under test chose it before
            // reading the level or hysteresis.
            SetAnlgEdgeRefTrigSlope?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigSlopeDelegate();
        public ResetAnlgEdgeRefTrigSlopeDelegate ResetAnlgEdgeRefTrigSlope { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigSlope()
        {
            ResetAnlgEdgeRefTrigSlope?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigLvlDelegate(out Double data);
        public GetAnlgEdgeRefTrigLvlDelegate GetAnlgEdgeRefTrigLvl { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigLvl(out Double data)
        {
            data = 0;
            // The level is a double passed back without scaling. For example, a handler assigning
            // 1.25 makes the caller read 1.25, and an unwired getter gives 0.0.
            GetAnlgEdgeRefTrigLvl?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigLvlDelegate(Double data);
        public SetAnlgEdgeRefTrigLvlDelegate SetAnlgEdgeRefTrigLvl { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigLvl(Double data)
        {
            // Negative levels reach the handler unchanged; no sign check happens here.
            SetAnlgEdgeRefTrigLvl?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigLvlDelegate();
        public ResetAnlgEdgeRefTrigLvlDelegate ResetAnlgEdgeRefTrigLvl { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigLvl()
        {
            ResetAnlgEdgeRefTrigLvl?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigHystDelegate(out Double data);
        public GetAnlgEdgeRefTrigHystDelegate GetAnlgEdgeRefTrigHyst { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigHyst(out Double data)
        {
            data = 0;
            // Hysteresis follows the same double rules: 0.0 when unwired and the handler's value
            // otherwise.
            GetAnlgEdgeRefTrigHyst?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigHystDelegate(Double data);
        public SetAnlgEdgeRefTrigHystDelegate SetAnlgEdgeRefTrigHyst { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigHyst(Double data)
        {
            SetAnlgEdgeRefTrigHyst?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigHystDelegate();
        public ResetAnlgEdgeRefTrigHystDelegate ResetAnlgEdgeRefTrigHyst { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigHyst()
        {
            ResetAnlgEdgeRefTrigHyst?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigCouplingDelegate(out Coupling2 data);
        public GetAnlgEdgeRefTrigCouplingDelegate GetAnlgEdgeRefTrigCoupling { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigCoupling(out Coupling2 data)
        {
            data = default(Coupling2);
            // The zero-valued Coupling2 is the fallback when no handler is assigned.
            GetAnlgEdgeRefTrigCoupling?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigCouplingDelegate(Coupling2 data);
        public SetAnlgEdgeRefTrigCouplingDelegate SetAnlgEdgeRefTrigCoupling { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigCoupling(Coupling2 data)
        {
            // The coupling setter acts independently of the level and hysteresis delegates, and
            // setting one does not affect the others.
            SetAnlgEdgeRefTrigCoupling?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigCouplingDelegate();
        public ResetAnlgEdgeRefTrigCouplingDelegate ResetAnlgEdgeRefTrigCoupling { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigCoupling()
        {
            ResetAnlgEdgeRefTrigCoupling?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigDigFltrEnableDelegate(out Int32 data);
        public GetAnlgEdgeRefTrigDigFltrEnableDelegate GetAnlgEdgeRefTrigDigFltrEnable { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigDigFltrEnable(out Int32 data)
        {
            data = 0;
            // The analog-edge filter enable is an Int32 like its digital-edge counterpart, preset
            // to 0 before the optional call.
            GetAnlgEdgeRefTrigDigFltrEnable?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigDigFltrEnableDelegate(Int32 data);
        public SetAnlgEdgeRefTrigDigFltrEnableDelegate SetAnlgEdgeRefTrigDigFltrEnable { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigDigFltrEnable(Int32 data)
        {
            SetAnlgEdgeRefTrigDigFltrEnable?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigDigFltrEnableDelegate();
        public ResetAnlgEdgeRefTrigDigFltrEnableDelegate ResetAnlgEdgeRefTrigDigFltrEnable { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigDigFltrEnable()
        {
            ResetAnlgEdgeRefTrigDigFltrEnable?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate(out Double data);
        public GetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate GetAnlgEdgeRefTrigDigFltrMinPulseWidth { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigDigFltrMinPulseWidth(out Double data)
        {
            data = 0;
            // The getter preset of 0.0 holds whenever GetAnlgEdgeRefTrigDigFltrMinPulseWidth is
            // null.
            GetAnlgEdgeRefTrigDigFltrMinPulseWidth?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate(Double data);
        public SetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate SetAnlgEdgeRefTrigDigFltrMinPulseWidth { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigDigFltrMinPulseWidth(Double data)
        {
            SetAnlgEdgeRefTrigDigFltrMinPulseWidth?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate();
        public ResetAnlgEdgeRefTrigDigFltrMinPulseWidthDelegate ResetAnlgEdgeRefTrigDigFltrMinPulseWidth { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigDigFltrMinPulseWidth()
        {
            ResetAnlgEdgeRefTrigDigFltrMinPulseWidth?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate(out String data);
        public GetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate GetAnlgEdgeRefTrigDigFltrTimebaseSrc { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigDigFltrTimebaseSrc(out String data)
        {
            data = null;
            // The timebase source getter yields null when unwired, as with every string getter
            // here.
            GetAnlgEdgeRefTrigDigFltrTimebaseSrc?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate(String data);
        public SetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate SetAnlgEdgeRefTrigDigFltrTimebaseSrc { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigDigFltrTimebaseSrc(String data)
        {
            // The string reaches the handler as given.
            SetAnlgEdgeRefTrigDigFltrTimebaseSrc?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate();
        public ResetAnlgEdgeRefTrigDigFltrTimebaseSrcDelegate ResetAnlgEdgeRefTrigDigFltrTimebaseSrc { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigDigFltrTimebaseSrc()
        {
            ResetAnlgEdgeRefTrigDigFltrTimebaseSrc?.Invoke();
        }

        public delegate void GetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate(out Double data);
        public GetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate GetAnlgEdgeRefTrigDigFltrTimebaseRate { get; set; }

        void IDaqTask.GetAnlgEdgeRefTrigDigFltrTimebaseRate(out Double data)
        {
            data = 0;
            // The double preset of 0.0 is overwritten only by an assigned handler.
            GetAnlgEdgeRefTrigDigFltrTimebaseRate?.Invoke(out data);
        }

        public delegate void SetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate(Double data);
        public SetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate SetAnlgEdgeRefTrigDigFltrTimebaseRate { get; set; }

        void IDaqTask.SetAnlgEdgeRefTrigDigFltrTimebaseRate(Double data)
        {
            // The rate is forwarded untouched; zero and negative values are not rejected by this
            // forwarder.
            SetAnlgEdgeRefTrigDigFltrTimebaseRate?.Invoke(data);
        }

        public delegate void ResetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate();
        public ResetAnlgEdgeRefTrigDigFltrTimebaseRateDelegate ResetAnlgEdgeRefTrigDigFltrTimebaseRate { get; set; }

        void IDaqTask.ResetAnlgEdgeRefTrigDigFltrTimebaseRate()
        {
            // The final reset follows the rest of the file: a no-op when unwired, and the
            // handler's effect otherwise.
            ResetAnlgEdgeRefTrigDigFltrTimebaseRate?.Invoke();
        }
    }
}
